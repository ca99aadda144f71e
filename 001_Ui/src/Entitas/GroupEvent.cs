namespace Entitas {
    /// The GroupEvent indicates whether you want to get notified for either
    /// added, removed or both events.
    public enum GroupEvent : byte {
        /// Notifies when entities get added to the group.
        Added,
        /// Notifiers when entities get removed from the group.
        Removed,
        /// Notifier when entities get added or removed from the group.
        AddedOrRemoved
    }
}
