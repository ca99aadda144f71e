/*
 * Drives one power-up button: it shows charges, icon and category colors, plays availability
 * animations with sounds, and forwards taps to the input context as a power-up use for its Slot.
 * Start fetches services, loads the color asset and registers the button on a new game entity,
 * which is how the power-up systems find it by Slot. It can also show a tutorial hint, which is
 * created once and hidden again on tap.
 */
using Assets.Scripts.Tutorial;
using Assets.Scripts.Ui.Widgets.Tutorial;
using Garvotor.UI;
using Extensions;
using Injection.Components;
using Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.PowerUp
{
    public class PowerUpButtonView : MonoBehaviour
    {
        private const string PowerUpPath = "PrototypePowerUpsIcon/";
        private const string ColorsPath = "Configuration/PowerUpButtonColors";
        private const string ResetTriggerName = "Reset";
        private const string UnavailableAnimationName = "Unavailable";
        private const string HighlightAnimationName = "Highlight";
        private const string AvailableAnimationName = "Available";
        private const string NoPowerUpSetAnimationName = "NoPowerUpSet";
        private const string PowerUpTutorialKey = "power_up_tutorial";

        [SerializeField] private Text _usesText;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _background;
        [SerializeField] private Image _bevel;
        [SerializeField] private Image _gloss;
        [SerializeField] private Button _tapArea;
        [SerializeField] private UIStroke _stroke;
        [SerializeField] private Transform _tutorialHolder;

        /// <summary>
        /// Power-up systems pick the first button whose Slot equals a power-up's slot. A slot with
        /// no matching button makes those lookups throw, and if two buttons share a slot only the
        /// first one is updated.
        /// </summary>
        public int Slot;

        private InputContext _inputContext;
        private Animator _animator;
        private PowerUpButtonColors _colors;
        private UIHighlightView _uiHighlightView;
        private GameObjectHighlightView _gameObjectHighlightView;
        private GameContext _gameContext;
        private BillboardHint _billboardHint;
        private BillboardHintFactory _billboardHintFactory;
        private ISoundManager _soundManager;

        public void Start()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            var contexts = applicationComponent.GetContexts();
            _soundManager = applicationComponent.GetSoundFxManager();
            _gameContext = contexts.game;
            _inputContext = contexts.input;
            _uiHighlightView = applicationComponent.GetUIHighlightView();
            _gameObjectHighlightView = applicationComponent.GetGameObjectHighlightView();
            _billboardHintFactory = new BillboardHintFactory();
            _tapArea.onClick.AddListener(TriggerPowerUp);
            _animator = GetComponent<Animator>();
            // The colors must be loaded before ResetCategory below, because it reads them.
            _colors = Resources.Load<PowerUpButtonColors>(ColorsPath);
            // The PowerUpButtonView and View components put this button in the group that the
            // power-up systems search.
            CreateEntity();
            ResetCategory();
        }

        private void CreateEntity()
        {
            var entity = _gameContext.CreateEntity();
            entity.AddPowerUpButtonView(this);
            entity.AddView(gameObject);
        }

        public void SetCharges(int uses)
        {
            _usesText.text = uses.ToString();
        }

        public void SetIcon(string resourceName)
        {
            var sprite = Resources.Load<Sprite>(PowerUpPath + resourceName);

            _icon.sprite = sprite;
        }

        /// <summary>
        /// The outline color goes to both the stroke and the bevel. The category must be a code
        /// that PowerUpButtonColors knows, or the lookup throws.
        /// </summary>
        public void SetCategory(string category)
        {
            _icon.color = _colors.GetIconColor(category);
            _stroke.EffectColor = _colors.GetOutlineColor(category);
            _background.color = _colors.GetBackgroundColor(category);
            _bevel.color = _colors.GetOutlineColor(category);
        }

        public void ResetCategory()
        {
            _icon.color = _colors.GetDefaultIconColor();
            _stroke.EffectColor = _colors.GetDefaultOutlineColor();
            _background.color = _colors.GetDefaultBackgroundColor();
            _bevel.color = _colors.GetDefaultOutlineColor();
        }

        /// <summary>
        /// Does nothing while the tap area is not interactable. Otherwise it stores a PlayerPrefs
        /// flag, clears the game's paused flag, fades both highlight views over half a second,
        /// sends UsePowerUp for this Slot, and hides the tutorial holder if one is assigned.
        /// </summary>
        private void TriggerPowerUp()
        {
            if (!_tapArea.IsInteractable()) return;
            PlayerPrefs.SetString("PowerUpTutorial", "true");
            _gameContext.isPaused = false;
            _uiHighlightView.HideHighlights(.5f);
            _gameObjectHighlightView.HideHighlights(.5f);
            _inputContext.UsePowerUp(Slot);

            if (_tutorialHolder != null) _tutorialHolder.gameObject.SetActive(false);
        }

        public void Highlight()
        {
            PlayAnimation(HighlightAnimationName);
        }

        public void Disable()
        {
            PlayAnimation(UnavailableAnimationName);
            _soundManager.Play(SoundsId.PowerUpIconOut);
        }

        public void Enable()
        {
            PlayAnimation(AvailableAnimationName);
            _soundManager.Play(SoundsId.PowerUpIconIn);
        }

        public void Reset()
        {
            _animator.SetTrigger(ResetTriggerName);
        }

        public void HidePowerUp()
        {
            gameObject.SetActive(false);
        }

        public void NoPowerUpSet()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Jumps straight to the named state, then clears any Reset trigger that is still pending.
        /// Without that, an earlier Reset call could pull the animator out of the state it just
        /// entered.
        /// </summary>
        private void PlayAnimation(string animationName)
        {
            _animator.Play(animationName);
            _animator.ResetTrigger(ResetTriggerName);
        }

        /// <summary>
        /// Only toggles the gloss overlay. ShowPowerUpsByCategorySystem passes the inverse of the
        /// power-up's Disabled flag.
        /// </summary>
        public void EnablePowerUp(bool enable)
        {
            _gloss.gameObject.SetActive(enable);
        }

        /// <summary>
        /// _tutorialHolder must be assigned, because it is activated and used as the hint's parent.
        /// The hint appears middle-right, and then this button and the hint are highlighted
        /// together.
        /// </summary>
        public void SetTutorialHighlight()
        {
            _billboardHint = GetOrCreateBillboardHint(_tutorialHolder);
            _billboardHint.SetBillboardInfo(new BillBoardInfo(PowerUpTutorialKey, BillBoardPosition.InMiddleRight, TutorExpression.RockyTuto3));
            _uiHighlightView.SetUIElements(gameObject, _billboardHint.gameObject).HighlightElements(.5f);
            _gameObjectHighlightView.HighlightElements();
        }

        /// <summary>
        /// Creates the hint on the first call only and reuses it afterwards. It is reparented with
        /// worldPositionStays false, so its layout is relative to the holder.
        /// </summary>
        private BillboardHint GetOrCreateBillboardHint(Transform holder)
        {
            holder.gameObject.SetActive(true);
            _billboardHint = _billboardHint ?? (_billboardHint = _billboardHintFactory.CreateInGameBillboard(holder));
            _billboardHint.transform.SetParent(holder, false);
            return _billboardHint;
        }
    }
}
