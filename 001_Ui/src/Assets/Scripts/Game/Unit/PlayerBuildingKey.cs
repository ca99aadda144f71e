using System;

namespace Assets.Scripts.Game.Unit
{
    /// <summary>
    /// Key of a building in PlayerBuildings: its lane and side, compared by value.
    /// </summary>
    public struct PlayerBuildingKey : IEquatable<PlayerBuildingKey>
    {
        private readonly int _lane;
        private readonly bool _enemy;

        public PlayerBuildingKey(int lane, bool enemy)
        {
            _lane = lane;
            _enemy = enemy;
        }

        public bool Equals(PlayerBuildingKey other) { return _lane == other._lane && _enemy == other._enemy; }
        public override bool Equals(object obj) { return obj is PlayerBuildingKey && Equals((PlayerBuildingKey)obj); }
        public override int GetHashCode() { return _lane * 2 + (_enemy ? 1 : 0); }
    }
}
