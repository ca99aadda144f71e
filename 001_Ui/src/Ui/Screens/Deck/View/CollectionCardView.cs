/*
 * One card tile: shows the card texture and a level-up arrow, exposes its button clicks, and runs
 * a punch animation on selection and a looping wobble while the deck is in swap mode.
 */
using DG.Tweening;
using UniRx;

namespace Ui.Screens.Deck.View {
public class CollectionCardView : UnityEngine.MonoBehaviour {
    public UniRx.IObservable<UniRx.Unit> ClickedCardEventObservable { get; private set; }
    public string CardCode { get; private set; }
    [UnityEngine.SerializeField]
    private UnityEngine.UI.RawImage _cardImage;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _levelUpArrow;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _levelText;
    public UnityEngine.Transform ContextualMenuPlaceHolder;
    private DG.Tweening.Sequence _selectionAnimation;
    private DG.Tweening.Sequence _wobbleAnimation;

    private void Awake() {
        // Unity defers Destroy until the end of the frame, so the rest of Awake still runs for a
        // parentless instance.
        if (transform.parent == null) {
            Destroy(gameObject);
        }
        ClickedCardEventObservable = GetComponent<UnityEngine.UI.Button>().OnClickAsObservable();
    }

    public void SetCardImage(string cardCode) {
        CardCode = cardCode;
        UnityEngine.Texture texture = Ui.Widgets.CardViewUtils.GetCardTexture(cardCode);
        _cardImage.texture = texture;
        // The game object takes the card code as its name.
        SetNameForDebuggingPurposes(CardCode);
    }

    private void SetNameForDebuggingPurposes(string name) {
        gameObject.name = name;
    }

    public void SetLevelBar(float playerCoins, float coinsRequiredToUpgrade) {
        // Equal values count as affordable: 100 coins against a cost of 100 shows the arrow.
        bool canLevelUp = playerCoins >= coinsRequiredToUpgrade;
        _levelUpArrow.gameObject.SetActive(canLevelUp);
    }

    public void SetLevelText(string level, Assets.Scripts.Domain.Model.RarityType rarityType) {
        System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
        parameters["level"] = level;
        Assets.Scripts.Localization.LocalizationHelper.RefreshDynamicLabel(_levelText.GetComponent<Assets.Scripts.Localization.LabelLocalization>(), parameters);
    }

    public void AnimateSelection() {
        // A still-playing punch is rewound to its start scale before being killed, so quick
        // repeated taps do not stack scale changes.
        if (_selectionAnimation != null && _selectionAnimation.IsPlaying()) {
            _selectionAnimation.Rewind(true);
            _selectionAnimation.Kill(false);
        }
        _selectionAnimation = DOTween.Sequence();
        _selectionAnimation.Append(transform.DOPunchScale(new UnityEngine.Vector3(0.1f, 0.1f, 1f), 0.4f, 5, 1f));
    }

    public void StartWobbleAnimation() {
        // Rotates to +1 then −1 degree around z, 0.1 s each, and SetLoops(-1) repeats forever
        // until stopped.
        _wobbleAnimation = DOTween.Sequence()
            .Append(transform.DORotate(new UnityEngine.Vector3(0f, 0f, 1f), 0.1f, RotateMode.Fast))
            .Append(transform.DORotate(new UnityEngine.Vector3(0f, 0f, -1f), 0.1f, RotateMode.Fast))
            .SetLoops(-1);
    }

    public void StopWobbleAnimation() {
        // No-op when the wobble was never started or is no longer playing.
        if (_wobbleAnimation == null || !_wobbleAnimation.IsPlaying()) {
            return;
        }
        // Rewinding puts the rotation back to its pre-wobble value before the tween is killed.
        _wobbleAnimation.Rewind(true);
        _wobbleAnimation.Kill(false);
    }
}
}
