/*
 * Bundles everything a successful login yields: the user, player, card and arena definitions, card
 * level-up and unit stat tables, the UserAbTestingTag, the roster and the game settings.
 */
using System.Collections.Generic;
using Catalogue;
using Domain.Model;
using Domain.Model.Card;

namespace Assets.Scripts.Domain.Model
{
    public class LoginSuccessResult
    {
        /// <summary>
        /// No argument is checked, so nulls pass straight into the properties. The lists are kept
        /// as the caller's instances and are not copied.
        /// </summary>
        public LoginSuccessResult(User user, IPlayer player, IList<CardDefinition> cardDefinitions, IList<Arena> arenas, IList<CardLevelUpDefinition> cardLevelUpDefinitions, UserAbTestingTag userAbTestingTag, IList<UnitLevelStatDefinition> unitLevelStatDefinitions, PlayerRoster playerRoster, GameSettings gameSettings)
        {
            User = user;
            Player = player;
            CardDefinitions = cardDefinitions;
            Arenas = arenas;
            CardLevelUpDefinitions = cardLevelUpDefinitions;
            UserABTestingTag = userAbTestingTag;
            UnitLevelStatDefinitions = unitLevelStatDefinitions;
            Roster = playerRoster;
            GameSettings = gameSettings;
        }

        public User User { get; private set; }

        public IPlayer Player { get; private set; }

        public IList<CardDefinition> CardDefinitions { get; private set; }

        public IList<Arena> Arenas { get; private set; }

        public IList<CardLevelUpDefinition> CardLevelUpDefinitions { get; private set; }

        /// <summary>
        /// The property is spelled UserABTestingTag while its constructor parameter is
        /// userAbTestingTag, which matters when searching for uses.
        /// </summary>
        public UserAbTestingTag UserABTestingTag { get; private set; }

        public IList<UnitLevelStatDefinition> UnitLevelStatDefinitions { get; private set; }
        
        public PlayerRoster Roster { get; private set; }

        public GameSettings GameSettings { get; private set; }
    }
}
