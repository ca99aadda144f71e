/*
 * Menu shown for a selected card. Awake turns the add, info and upgrade button clicks into
 * observables, so subscribers must read them only after Awake has run. Each setup call records
 * whether the card is in the deck and switches buttons: upgrade takes the info button's place when
 * the card can be upgraded, and add is hidden for deck cards.
 */
using UniRx;

namespace Ui.Screens.Deck.View {
public class CardContextualMenuView : UnityEngine.MonoBehaviour {
    public bool IsSelectedCardInDeck { get; private set; }
    public UniRx.IObservable<UniRx.Unit> AddCardToDeckEventObservable { get; private set; }
    public UniRx.IObservable<UniRx.Unit> ShowCardInfoEventObservable { get; private set; }
    public UniRx.IObservable<UniRx.Unit> UpgradeCardToDeckEventObservable { get; private set; }
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button _addCardToDeckButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button _showCardInfoButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button _upgradeCardButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _upgradeCoinsCostText;
    [UnityEngine.SerializeField]
    private Ui.Widgets.TutorialHandHolder _selectedCardTutorialHandHolder;

    private void Awake() {
        // These properties stay null until Awake runs.
        AddCardToDeckEventObservable = _addCardToDeckButton.OnClickAsObservable();
        ShowCardInfoEventObservable = _showCardInfoButton.OnClickAsObservable();
        UpgradeCardToDeckEventObservable = _upgradeCardButton.OnClickAsObservable();
    }

    public void SetupContextualMenuForDeck(Ui.Screens.Deck.View.Model.CardContextualMenuModel cardContextualMenuModel) {
        IsSelectedCardInDeck = true;
        SetupContextualView(cardContextualMenuModel, IsSelectedCardInDeck);
    }

    public void SetupContextualMenuForReserve(Ui.Screens.Deck.View.Model.CardContextualMenuModel cardContextualMenuModel) {
        IsSelectedCardInDeck = false;
        SetupContextualView(cardContextualMenuModel, IsSelectedCardInDeck);
    }

    private void SetupContextualView(Ui.Screens.Deck.View.Model.CardContextualMenuModel cardContextualMenuModel, bool isCardInDeck) {
        // The cost text is filled in even when the upgrade button ends up hidden.
        _upgradeCoinsCostText.text = cardContextualMenuModel.CoinsRequiredToUpgrade.ToString();
        bool canUpgrade = CanUpgrade(cardContextualMenuModel);
        // Upgrade and info are mutually exclusive, so exactly one of them is visible.
        _upgradeCardButton.gameObject.SetActive(canUpgrade);
        _showCardInfoButton.gameObject.SetActive(!canUpgrade);
        _addCardToDeckButton.gameObject.SetActive(!isCardInDeck);
    }

    private bool CanUpgrade(Ui.Screens.Deck.View.Model.CardContextualMenuModel cardContextualMenuModel) {
        return cardContextualMenuModel.Upgradeable;
    }

    public void ShowTutorialHand() {
        _selectedCardTutorialHandHolder.Show(true);
    }

    public void HideTutorialHand() {
        _selectedCardTutorialHandHolder.Show(false);
    }
}
}
