/*
 * Animates a ScrollRect with a DOTween tween so that a given child ends up roughly centred in a
 * mask rectangle. It also records whether the user is dragging. Beginning a drag completes any
 * running tween, so the animation stops at once when the user takes over. Other components read
 * Dragging to hold off automatic centring.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.PolicyAndService
{
    [RequireComponent(typeof (ScrollRect))]
    public class ScrollRectEnsureVisible : MonoBehaviour, IEndDragHandler, IBeginDragHandler
    {
        public RectTransform MaskTransform;

        private RectTransform _content;
        private ScrollRect _sr;
        public bool Dragging;


        void Awake()
        {
            _sr = GetComponent<ScrollRect>();
            _content = _sr.content;
        }


        public void CenterOnItem(RectTransform target)
        {
            // Half the mask size is used in every mask term below.
            Vector2 maskSize = MaskTransform.rect.size*.5f;
            Vector2 contentSize = _content.rect.size;

            // The target's position is converted into the content's local space and then shifted
            // by a quarter of the target's size.
            var localPos =
                _content.InverseTransformPoint(
                    target.parent.TransformPoint(target.anchoredPosition));
            localPos += new Vector3(target.rect.size.x, target.rect.size.y, 0)*.25f;

            // The offset is mapped into 0..1 normalized scroll space; y is flipped because
            // normalized y 1 is the top.
            var scrollPos = new Vector2(
                    Mathf.Clamp01(localPos.x/(contentSize.x - maskSize.x)),
                    1 - Mathf.Clamp01(localPos.y/-(contentSize.y - maskSize.y))
                );

            var ratioOfMasksToContent =
                new Vector2(
                    maskSize.x/contentSize.x,
                    maskSize.y/contentSize.y
                    );

            // This corrects for the share of the content the half-mask covers; the result is
            // clamped back to 0..1 afterwards.
            scrollPos.x -= (1 - scrollPos.x)*ratioOfMasksToContent.x;
            scrollPos.y += scrollPos.y*ratioOfMasksToContent.y;

            scrollPos.x = Mathf.Clamp01(scrollPos.x);
            scrollPos.y = Mathf.Clamp01(scrollPos.y);

            var xDistance = Mathf.Abs(scrollPos.x - _sr.normalizedPosition.x);
            // Duration grows with horizontal distance: a move of 0.1 in normalized x takes
            // 0.1*0.5/0.01 = 5 seconds.
            float duration = xDistance*0.5f/0.01f;

            _sr.DONormalizedPos(scrollPos, duration);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Dragging = false;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            Dragging = true;
            // Jumps any running tween on the scroll rect to its end state.
            _sr.DOComplete();
        }
    }
}
