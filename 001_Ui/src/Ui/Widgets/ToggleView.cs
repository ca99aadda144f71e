/*
 * Yes/no switch that flips on a pointer click and raises OnToggle. State changes slide the
 * background and swap the two label colors. Changes made between Awake and Start are applied at
 * once, so the initial state shows no animation. Later changes tween over 0.2 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace Ui.Widgets
{
    /// <summary>
    /// Receives the toggle itself, so handlers read the new state through IsOn().
    /// </summary>
    public delegate void ToggleHandler(ToggleView toggle);

    public class ToggleView : MonoBehaviour
        , IPointerClickHandler
    {
        public event ToggleHandler OnToggle;
        public Text LabelNo;
        public Text LabelYes;
        public Image Background;

        private bool _isOn;
        private float _backgroundNotCheckedX;
        private float _backgroundCheckedX;
        private bool _isAnimationOff;
        private const float TweenDuration = 0.2f;
        /// <summary>
        /// With a background width of 100 at x 0, the "off" position is 0 + 100 - 17 = 83.
        /// </summary>
        private const int OffsetX = -17;
        
        private void Awake()
        {
            _isAnimationOff = true;
            // The background's position at Awake is taken as the "on" position, so the prefab must
            // be laid out in the checked state.
            _backgroundCheckedX = Background.transform.localPosition.x;
            _backgroundNotCheckedX = _backgroundCheckedX + Background.rectTransform.rect.width + OffsetX;
        }

        private void Start()
        {
            // From here on, state changes are tweened.
            _isAnimationOff = false;
        }
        
        public Boolean IsOn()
        {
            return _isOn;
        }

        /// <summary>
        /// Setter overload of IsOn. It updates the visuals even when the value does not change.
        /// </summary>
        public void IsOn(bool newValue)
        {
            _isOn = newValue;

            if (_isOn)
            {
                UpdateUiWhenOn();
            } else
            {
                UpdateUiWhenOff();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The state is flipped before the event is raised, so handlers see the new value.
            IsOn(!IsOn());
            if (OnToggle != null)
            {
                OnToggle(this);
            }
        }

        private void UpdateUiWhenOn()
        {
            // On gives LabelYes the inverted color and LabelNo the normal one, and Off swaps them.
            Animate(global::Utils.Colors.LabelInvertedColor, global::Utils.Colors.LabelColor, _backgroundCheckedX);
        }

        private void UpdateUiWhenOff()
        {
            Animate(global::Utils.Colors.LabelColor, global::Utils.Colors.LabelInvertedColor, _backgroundNotCheckedX);
        }

        private void Animate(Color labelYesColor, Color labelNoColor, float backgroundX)
        {
            if (_isAnimationOff)
            {
                LabelYes.color = labelYesColor;
                LabelNo.color = labelNoColor;
                // Keeps the current y, while z becomes 0 through the two-argument Vector3
                // constructor.
                Background.transform.localPosition = new Vector3(backgroundX, Background.transform.localPosition.y);
            }
            else
            {
                // The three tweens run in parallel, and each color tween starts from the label's
                // current color.
                LabelYes.DOColor(labelYesColor, TweenDuration);
                LabelNo.DOColor(labelNoColor, TweenDuration);
                Background.transform.DOLocalMoveX(backgroundX, TweenDuration).SetEase(Ease.InOutCubic);
            }
        }

   }
}
