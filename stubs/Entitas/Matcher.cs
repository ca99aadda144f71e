// Stand-in for Entitas: matchers select entities by the component indices they must all have, may have one of, or must not have.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {
    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity, new() {
        public int[] allOfIndices { get; private set; }
        public int[] anyOfIndices { get; private set; }
        public int[] noneOfIndices { get; private set; }
        public string[] componentNames { get; set; }
        public int[] indices { get { return _indices ?? (_indices = Distinct(new[] { allOfIndices, anyOfIndices, noneOfIndices }.Where(i => i != null).SelectMany(i => i))); } }
        int[] _indices;

        Matcher() {}

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) { return new Matcher<TEntity> { allOfIndices = Distinct(indices) }; }
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) { return Named(AllOf(Merge(matchers)), matchers); }
        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) { return new Matcher<TEntity> { anyOfIndices = Distinct(indices) }; }
        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) { return Named(AnyOf(Merge(matchers)), matchers); }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params int[] indices) {
            anyOfIndices = Distinct(indices);
            _indices = null;
            return this;
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers) {
            return Named(((IAllOfMatcher<TEntity>)this).AnyOf(Merge(matchers)), matchers);
        }

        public INoneOfMatcher<TEntity> NoneOf(params int[] indices) {
            noneOfIndices = Distinct(indices);
            _indices = null;
            return this;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) { return Named(NoneOf(Merge(matchers)), matchers); }

        public bool Matches(TEntity entity) {
            return (allOfIndices == null || entity.HasComponents(allOfIndices))
                && (anyOfIndices == null || entity.HasAnyComponent(anyOfIndices))
                && (noneOfIndices == null || !entity.HasAnyComponent(noneOfIndices));
        }

        static int[] Distinct(IEnumerable<int> indices) { return indices.Distinct().OrderBy(i => i).ToArray(); }
        /// <summary>
        /// Entitas throws a MatcherException when a matcher passed to the AllOf, AnyOf or NoneOf
        /// overloads holds other than exactly one index; this stub merges every index of every
        /// matcher instead, so AllOf(AllOf(1, 2), AllOf(3)) gives AllOf(1, 2, 3) here.
        /// </summary>
        static int[] Merge(IMatcher<TEntity>[] matchers) { return matchers.SelectMany(m => m.indices).ToArray(); }

        static T Named<T>(T matcher, IMatcher<TEntity>[] from) {
            var self = (Matcher<TEntity>)(object)matcher;
            if (self.componentNames == null)
                self.componentNames = from.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
            return matcher;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null && Same(allOfIndices, other.allOfIndices) && Same(anyOfIndices, other.anyOfIndices) && Same(noneOfIndices, other.noneOfIndices);
        }

        static bool Same(int[] a, int[] b) { return a == null ? b == null : b != null && a.SequenceEqual(b); }

        public override int GetHashCode() {
            int hash = 17;
            foreach (var part in new[] { allOfIndices, anyOfIndices, noneOfIndices }) {
                hash = hash * 31 + (part == null ? 0 : 1);
                if (part != null) foreach (var i in part) hash = hash * 31 + i;
            }
            return hash;
        }

        public override string ToString() {
            return (Part("AllOf", allOfIndices) + Part(".AnyOf", anyOfIndices) + Part(".NoneOf", noneOfIndices)).TrimStart('.');
        }

        string Part(string name, int[] part) {
            if (part == null) return "";
            return name + "(" + string.Join(", ", Array.ConvertAll(part, i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString())) + ")";
        }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity, new() {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity, new() {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity, new() {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity, new() {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }
}
