/*
 * A reusable popup whose title, body and two buttons are set through chained setters, each of
 * which returns the view. Any text can come from a localization key, which turns on the attached
 * LabelLocalization and refreshes it. It can also be fixed text, which turns that component off so
 * it does not overwrite the string. A button with an action first runs that action and then
 * ClosePopUp, which removes every listener from both buttons and plays the outro. After a quarter
 * second the object is deactivated.
 */
using System.Collections.Generic;
using Ui.BackButton;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Localization;
using Assets.Scripts.Utils;
using DG.Tweening;

namespace Ui.Widgets
{
    public class GenericPopUpView : MonoBehaviour, IBackPressedHandler
    {
        /// <summary>
        /// The time between starting the outro state and deactivating the object.
        /// </summary>
        private const float kRemovalAnimationTime = 0.25f;

        [SerializeField]
        private Text _bodyText;
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Button _acceptButton;
        [SerializeField]
        private Text _acceptButtonText;
        [SerializeField]
        private Button _actionButton;
        [SerializeField]
        private Text _actionButtonText;
        [SerializeField]
        private Image _ilustration;
        [SerializeField]
        private Image _titleIcon;

        private LabelLocalization _titleLabelLocalization;
        private LabelLocalization _bodyLabelLocalization;
        private LabelLocalization _acceptLabelLocalization;
        private LabelLocalization _actionLabelLocalization;


        private Animator _animator;

        private void Awake()
        {
            _titleLabelLocalization = _titleText.GetComponent<LabelLocalization>();
            _bodyLabelLocalization = _bodyText.GetComponent<LabelLocalization>();
            _acceptLabelLocalization = _acceptButtonText.GetComponent<LabelLocalization>();
            _actionLabelLocalization = _actionButtonText.GetComponent<LabelLocalization>();
            _animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Plays the intro state by name and returns the view for chaining, as in
        /// popup.SetTitleKey(k).SetBodyText(t).DoIntroAnimation().
        /// </summary>
        public GenericPopUpView DoIntroAnimation()
        {
            _animator.Play("GenericPopupIntro");
            return this;
        }

        void DoOutroAnimation()
        {
            _animator.Play("GenericPopupOutro");
            // The object is deactivated once the delay ends, not destroyed, so the same popup can
            // be configured and shown again.
            DOTween.Sequence()
                .SetDelay(kRemovalAnimationTime)
                .AppendCallback(delegate {
                    gameObject.SetActive(false); 
                    });
        }
        
        public GenericPopUpView SetTitleKey(string key)
        {
            SetKeyForText(key, _titleLabelLocalization);
            return this;
        }

        private void SetKeyForText(string key, LabelLocalization labelLocalization)
        {
            // Enabled before the refresh so that the label goes on localizing from the new key.
            labelLocalization.enabled = true;
            RefreshTemplateLabel(key, labelLocalization);
        }

        public GenericPopUpView SetTitleText(string text)
        {
            SetFixedText(text, _titleLabelLocalization, _titleText);
            return this;
        }

        private void SetFixedText(string text,LabelLocalization labelLocalization, Text textView)
        {
            // Disabled first so the localization component does not replace the fixed text.
            labelLocalization.enabled = false;
            textView.text = text;
        }

        public GenericPopUpView SetBodyKey(string key)
        {
            SetKeyForText(key, _bodyLabelLocalization);
            return this;
        }

        public GenericPopUpView SetBodyText(string text)
        {
            SetFixedText(text, _bodyLabelLocalization, _bodyText);
            return this;
        }

        public GenericPopUpView SetIlustration(string ilustrationPrefabPath)
        {
            // A null or empty path hides the illustration and leaves its previous sprite in place.
            var shouldHideIlustration = ilustrationPrefabPath.IsNullOrEmpty();
            _ilustration.gameObject.SetActive(!shouldHideIlustration);
            if (shouldHideIlustration)
            {
                return this;
            }
            CreateTemporaryIlustration(ilustrationPrefabPath);
            return this;
        }

        private void CreateTemporaryIlustration(string ilustrationPrefabPath)
        {
           // Resources.Load returns null when no sprite exists at that path, which leaves the
           // image with no sprite.
           _ilustration.sprite = Resources.Load<Sprite>(ilustrationPrefabPath);
        }

        public GenericPopUpView SetTitleIconEnabled(bool enable)
        {
            _titleIcon.gameObject.SetActive(enable);
            return this;
        }

        public GenericPopUpView SetAcceptButtonKey(string key)
        {
            SetKeyForText(key, _acceptLabelLocalization);
            return this;
        }
        
        public GenericPopUpView SetAcceptButtonText(string text)
        {
            SetFixedText(text, _acceptLabelLocalization, _acceptButtonText);
            return this;
        }

        public GenericPopUpView SetAlternateActionButtonKey(string key)
        {
            // Only the alternate-action setters change the action button's visibility; nothing in
            // this view hides it again.
            _actionButton.gameObject.SetActive(true);
            SetKeyForText(key, _actionLabelLocalization);
            return this;
        }

        public GenericPopUpView SetAlternateActionButtonText(string text)
        {
            _actionButton.gameObject.SetActive(true);
            SetFixedText(text, _actionLabelLocalization, _actionButtonText);
            return this;
        }

        public GenericPopUpView SetAcceptAction(UnityAction onClickAction)
        {
            SetActionForButton(onClickAction, _acceptButton);
            return this;
        }

        public GenericPopUpView SetAlternateAction(UnityAction onClickAction)
        {
            _actionButton.gameObject.SetActive(true);
            SetActionForButton(onClickAction, _actionButton);
            return this;
        }

        /// <summary>
        /// A null action adds no listener, so that button will not close the popup either.
        /// </summary>
        private void SetActionForButton(UnityAction onClickAction, Button button)
        {
            if (onClickAction == null)
            {
                return;
            }
            // The listeners run in the order they were added: the caller's action first, then
            // ClosePopUp.
            button.onClick.AddListener(onClickAction);
            button.onClick.AddListener(ClosePopUp);
        }

        private void ClosePopUp()
        {
            // Removing all listeners stops actions from an earlier setup from piling up when the
            // popup is reused.
            _acceptButton.onClick.RemoveAllListeners();
            _actionButton.onClick.RemoveAllListeners();
            DoOutroAnimation();
        }
        
        private void RefreshTemplateLabel(string aKey, LabelLocalization aLabelLocalization)
        {
            if (aLabelLocalization == null)
            {
                return;
            }

            // An empty mapping, so the template gets no extra substitution values.
            var aAdditionalKeyMapping = new Dictionary<string, object>();

            aLabelLocalization.localizationId = aKey;
            LocalizationHelper.RefreshTemplateLabel(aLabelLocalization, aAdditionalKeyMapping);
        }

        public int GetOrder()
        {
            return 50;
        }

        public bool OnBackPressed()
        {
            // Hides the popup at once, without the outro, and leaves the button listeners
            // attached.
            gameObject.SetActive(false);
            return true;
        }
    }
}
