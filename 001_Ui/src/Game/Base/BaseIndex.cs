using System;

namespace Game.Base
{
    /// <summary>
    /// Which base: a slot number and the side. Equal pairs are equal keys, so the UnitBase primary
    /// index finds a base from a freshly made BaseIndex.
    /// </summary>
    public struct BaseIndex : IEquatable<BaseIndex>
    {
        public readonly int Index;
        public readonly bool IsEnemy;

        private BaseIndex(int index, bool isEnemy)
        {
            Index = index;
            IsEnemy = isEnemy;
        }

        public static BaseIndex Get(int index, bool isEnemy)
        {
            return new BaseIndex(index, isEnemy);
        }

        public bool Equals(BaseIndex other) { return Index == other.Index && IsEnemy == other.IsEnemy; }
        public override bool Equals(object obj) { return obj is BaseIndex && Equals((BaseIndex)obj); }
        public override int GetHashCode() { return Index * 2 + (IsEnemy ? 1 : 0); }
        public override string ToString() { return (IsEnemy ? "enemy " : "player ") + Index; }
    }
}
