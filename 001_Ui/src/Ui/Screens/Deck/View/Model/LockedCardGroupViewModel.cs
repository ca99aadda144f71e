/*
 * Data for one locked group: its cards, the title shown above them and the arena code used to look
 * up the group icon.
 */
using System.Collections.Generic;

namespace Ui.Screens.Deck.View.Model
{
    public class LockedCardGroupViewModel
    {
        public LockedCardGroupViewModel(List<LockedCardViewModel> lockedCardViewModels, string groupTitle, string arenaCode)
        {
            LockedCardViewModels = lockedCardViewModels;
            GroupTitle = groupTitle;
            ArenaCode = arenaCode;
        }

        public List<LockedCardViewModel> LockedCardViewModels { get; private set; }
        public string GroupTitle { get; private set; }
        public string ArenaCode { get; private set; }
    }
}
