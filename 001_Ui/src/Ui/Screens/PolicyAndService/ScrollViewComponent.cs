/*
 * Builds a horizontal age picker of numbered items from a prefab and tracks which item the scroll
 * position points at. It styles the neighbours of that item with a falloff in font size and
 * colour. Start creates the items, centres on the item numbered 0 and then listens to the
 * ScrollRect. Each scroll event maps normalized x to an index, may ask ScrollRectEnsureVisible to
 * snap to that item, restyles, and calls the single registered callback. That callback must be
 * registered before scrolling starts. A flag keeps the snap tween's own scroll events from
 * retargeting until horizontal velocity is nonzero again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Ui.Screens.PolicyAndService;
using Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.PolicyAndService
{
    public class ScrollViewComponent : MonoBehaviour
    {
        /// <summary>
        /// Divisor in GetIndex: a normalized x of 0.37 gives 0.37/0.01 = 37, the item numbered 37.
        /// </summary>
        private const float Size = 0.01f;
        private const int MaxItems = 100;
        private const float ItemToShow = 9.0f;
        /// <summary>
        /// How many items on each side of the current one are restyled.
        /// </summary>
        private const int QuantityShift = 4;
        private const float RelativePositionX = 0.25f;
        public AnimationCurve StyleCurve;
        public GameObject ItemContainer;
        public GameObject ItemPrefab;

        /// <summary>
        /// Holds only the numbered items, not the padding ones, so a list index equals the number
        /// shown on that item.
        /// </summary>
        private readonly List<AgeNumberView> _ageNumberViews = new List<AgeNumberView>();
        private AgeNumberView _currentAgeNumberView;
        private ScrollRectEnsureVisible _scrollRectEnsureVisible;

        /// <summary>
        /// Set when a snap is requested; while set, scroll events are ignored until horizontal
        /// velocity is nonzero.
        /// </summary>
        private bool _centeringStarted;

        private float _maxFontSize;
        private Action _onValueChange;
        private ScrollRect _scrollRect;

        void Start()
        {
            _scrollRect = GetComponent<ScrollRect>();
            // The prefab's font size is the base that the style curve scales.
            _maxFontSize = ItemPrefab.GetComponent<AgeNumberView>().ageValue.fontSize;
            _scrollRectEnsureVisible = _scrollRect.GetComponent<ScrollRectEnsureVisible>();
            // Items must exist before centring, which indexes into the list.
            Create();
            InitializeCenteredOnZero();
            _scrollRect.onValueChanged.AddListener(OnAgeValueChanged);
        }

        private void InitializeCenteredOnZero()
        {
            // Index 0 is the item numbered 0.
            var index = NormalizeIndex(0);
            _currentAgeNumberView = _ageNumberViews[index];
            var itemTransform = _currentAgeNumberView.GetComponent<RectTransform>();
            _scrollRectEnsureVisible.CenterOnItem(itemTransform);
        }

        public void Create()
        {
            CreateAgeNumberViewScroll();
        }

        public Text GetCurrentValue()
        {
            return _currentAgeNumberView.ageValue;
        }

        public void OnValueChanged(Action onValueChange)
        {
            _onValueChange = onValueChange;
        }

        private void CreateAgeNumberViewScroll()
        {
            // Three hidden, untracked items at each end pad the content around the numbered ones.
            CreateAgeNumberView(1);
            CreateAgeNumberView(1);
            CreateAgeNumberView(1);

            for (int i = 0; i < MaxItems; i++)
            {
                AgeNumberView button = CreateAgeNumberView(i, true);
                _ageNumberViews.Add(button);
            }

            CreateAgeNumberView(1);
            CreateAgeNumberView(1);
            CreateAgeNumberView(1);
        }

        private AgeNumberView CreateAgeNumberView(int number = 1, bool textEnabled = false)
        {
            var itemGameObject = Instantiate(ItemPrefab);
            var ageNumberView = itemGameObject.GetComponent<AgeNumberView>();

            ageNumberView.ageValue.text = number.ToString();
            ageNumberView.ageValue.enabled = textEnabled;
            itemGameObject.transform.SetParent(ItemContainer.transform, false);

            return ageNumberView;
        }

        private void OnAgeValueChanged(Vector2 position)
        {
            // Nonzero horizontal velocity clears the centring flag, so this event is handled
            // normally.
            bool hasSlow = Math.Abs(_scrollRect.velocity.x) > 0.0f;
            if (hasSlow && _centeringStarted)
            {
                _centeringStarted = false;
            }

            if (_centeringStarted)
            {
                return;
            }

            // With velocity not positive, x 0.375 gives index 37; the truncating cast then feeds
            // the clamp.
            var index = GetIndex(position.x);            
            var normalizedIndex = NormalizeIndex(index);
            _currentAgeNumberView = _ageNumberViews[normalizedIndex];
            RectTransform itemTransform = _currentAgeNumberView.GetComponent<RectTransform>();

            if (!_centeringStarted)
            {
                // Snaps only when horizontal speed is below 500 and no drag is in progress;
                // otherwise the item is only tracked and restyled.
                if (Math.Abs(_scrollRect.velocity.x) < 500f && !_scrollRectEnsureVisible.Dragging)
                {
                    _centeringStarted = true;
                    _scrollRectEnsureVisible.CenterOnItem(itemTransform);
                }
            }

            SetFontSize(normalizedIndex);
            _onValueChange();
        }

        private int NormalizeIndex(int index)
        {
            var lastIndex = _ageNumberViews.Count - 1;
            // Clamps to 0..99, so overshoot at either end selects the first or last number.
            return MathUtils.Clamp(index, 0, lastIndex);
        }

        private void SetFontSize(int index)
        {
            // Restyles the nine items from index-4 to index+4; variable runs from -1 to 1 in steps
            // of 0.25 across them.
            int beginningValue = index - QuantityShift;
            int maxIndex = index + QuantityShift;
            for (int i = beginningValue; i <= maxIndex; i++)
            {
                float variable = -1 + RelativePositionX*(i - beginningValue);
                float variableSquare = variable*variable;

                // Neighbours past either end are skipped after variable is computed, so the items
                // that remain keep their place in the falloff.
                if (i < 0 || i >= _ageNumberViews.Count)
                {
                    continue;
                }
                var ageNumberView = _ageNumberViews[i];

                // curveX is 1 at the centre and 0 at the outer pair; for example, variable 0.5
                // gives 0.75.
                float curveX = -variableSquare + 1;
                ageNumberView.ageValue.fontSize = (int) (_maxFontSize*StyleCurve.Evaluate(curveX));

                // Linear weight: 1 at the centre, 0.5 two items away, 0 at the outer pair. It
                // blends from GenderColor darkened by 0.2 per channel up to GenderColor itself.
                float variableColor = -Math.Abs(variable) + 1;
                Vector3 finalColor = new Vector3(Colors.GenderColor.r, Colors.GenderColor.g,
                    Colors.GenderColor.b);
                Vector3 initialColor = finalColor - new Vector3(0.2f, 0.2f, 0.2f);
                Vector3 color = Vector3.Lerp(initialColor, finalColor, variableColor);

                // Alpha uses the same weight, shaped by the style curve when the colour is set.
                float alpha = Mathf.Lerp(0f, 1f, variableColor);

                ageNumberView.ageValue.color = new Color(color.x, color.y, color.z, StyleCurve.Evaluate(alpha));
            }
        }

        private int GetIndex(float x)
        {
            // While moving right, x is reduced by 0.0065 before dividing: x 0.37 then gives 36.35,
            // which truncates to 36 instead of 37.
            var correction = _scrollRect.velocity.x > 0 ? (x - 0.0065f)/Size : x/Size;
            return (int) correction;
        }
    }
}
