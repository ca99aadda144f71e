using System.Collections.Generic;
using System.Linq;
using Domain.Model;
using Domain.Repository;
using Utils;

namespace Data
{
    /// <summary>
    /// Keeps the level definitions of the last login in memory, ordered by level.
    /// </summary>
    public class LevelDefinitionRepository : ILevelDefinitionRepository
    {
        private List<LevelDefinition> _levelDefinitions = new List<LevelDefinition>();

        public IEnumerable<LevelDefinition> GetAll()
        {
            return _levelDefinitions;
        }

        public Maybe<LevelDefinition> Get(int level)
        {
            return Find(definition => definition.Level == level);
        }

        /// <summary>
        /// The lowest level that unlocks this character, if any does.
        /// </summary>
        public Maybe<LevelDefinition> GetByCharacterCode(string characterCode)
        {
            return Find(definition => definition.HasCharacterToUnlock() && definition.CharacterToUnlockCode == characterCode);
        }

        /// <summary>
        /// Throws when nothing is stored: there is no last level then.
        /// </summary>
        public LevelDefinition GetLast()
        {
            return _levelDefinitions.Last();
        }

        /// <summary>
        /// Replaces every stored definition.
        /// </summary>
        public void Store(IList<LevelDefinition> levelDefinitions)
        {
            _levelDefinitions = levelDefinitions.OrderBy(definition => definition.Level).ToList();
        }

        private Maybe<LevelDefinition> Find(System.Func<LevelDefinition, bool> predicate)
        {
            var found = _levelDefinitions.FirstOrDefault(predicate);
            return found != null ? Maybe<LevelDefinition>.Some(found) : Maybe<LevelDefinition>.None();
        }
    }
}
