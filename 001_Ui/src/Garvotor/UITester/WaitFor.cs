using UnityEngine;

namespace Garvotor.UITester
{
    /// <summary>
    /// The waits a UI test yields. A path pattern names GameObjects from a scene root down, level
    /// by level, split by "/": "*" is any one level, "**" any number of levels (none included),
    /// any other part the exact name, e.g. "**/DeckScreen(Clone)/**/GridDeck/MELA08".
    /// </summary>
    public static class WaitFor
    {
        public static GameObjectActivated GameObjectActivated(string pathPattern)
        {
            return new GameObjectActivated(pathPattern);
        }

        public static GameObjectAppeared GameObjectAppeared(string pathPattern)
        {
            return new GameObjectAppeared(pathPattern);
        }

        /// <summary>
        /// Met once the object is destroyed or no longer active in the hierarchy.
        /// </summary>
        public static Condition GameObjectDissapeared(GameObject gameObject)
        {
            return new GameObjectDisappeared(gameObject);
        }

        public static Seconds Seconds(float seconds)
        {
            return new Seconds(seconds);
        }
    }

    /// <summary>
    /// Met once an object on the path is active in the hierarchy; GameObject is that object.
    /// </summary>
    public class GameObjectActivated : Condition
    {
        private readonly string _pattern;

        public GameObject GameObject { get; private set; }

        public GameObjectActivated(string pathPattern) { _pattern = pathPattern; }

        protected override bool IsMet() { return (GameObject = ScenePath.Find(_pattern, true)) != null; }

        public override string ToString() { return _pattern + " to be active"; }
    }

    /// <summary>
    /// Met once an object on the path exists in the scene, active or not; GameObject is that object.
    /// </summary>
    public class GameObjectAppeared : Condition
    {
        private readonly string _pattern;

        public GameObject GameObject { get; private set; }

        public GameObjectAppeared(string pathPattern) { _pattern = pathPattern; }

        protected override bool IsMet() { return (GameObject = ScenePath.Find(_pattern, false)) != null; }

        public override string ToString() { return _pattern + " to appear"; }
    }

    internal class GameObjectDisappeared : Condition
    {
        private readonly GameObject _target;
        private readonly string _name;

        public GameObjectDisappeared(GameObject target)
        {
            _target = target;
            _name = ReferenceEquals(target, null) ? "(no object)" : target.name;
        }

        protected override bool IsMet() { return _target == null || !_target.activeInHierarchy; }

        public override string ToString() { return _name + " to disappear"; }
    }

    /// <summary>
    /// Met once the time has passed on the engine's clock, counted from its first check. It has
    /// no timeout of its own.
    /// </summary>
    public class Seconds : Condition
    {
        private readonly float _seconds;

        public Seconds(float seconds) { _seconds = seconds; }

        protected override bool IsMet() { return UnityEngine.Time.time - StartTime >= _seconds; }

        protected override float DefaultLimit { get { return -1f; } }

        public override string ToString() { return _seconds + " seconds"; }
    }
}
