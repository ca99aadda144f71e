/*
 * Pairs a locked card's code with the arena number stored as UnlockAtArena.
 */
namespace Ui.Screens.Deck.View.Model
{
    public class LockedCardViewModel
    {
        public LockedCardViewModel(string code, int unlockAtArena)
        {
            Code = code;
            UnlockAtArena = unlockAtArena;
        }

        public string Code { get; private set; }
        public int UnlockAtArena { get; private set; }
    }
}
