namespace Entitas {
	/// Implement this interface if you want to implement a CleanupSystem.
    public interface ICleanupSystem : ISystem {
        /// Execute
        void Cleanup();
    }
}
