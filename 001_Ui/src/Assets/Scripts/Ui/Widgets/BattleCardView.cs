using Ui.Widgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Assets.Scripts.Ui.Widgets
{
    /// <summary>
    /// A unit card in the battle hand, at a fixed slot: the unit's artwork and cost, and a fill that
    /// shows how far its cool-down has gone. Dropping a dragged card asks OnDragCard whether it was
    /// played; a card that was not goes back to its place in the hand.
    /// </summary>
    public class BattleCardView : MonoBehaviour, IEndDragHandler
    {
        [SerializeField] private RawImage _cardImage;
        [SerializeField] private Text _costText;
        [SerializeField] private Image _coolDownFill;

        public int SlotPosition { get; set; }
        public string CardCode { get; private set; }

        public event DragHandler OnDragCard;

        private bool _enabled = true;
        private CanvasGroup _canvasGroup;

        private void Awake()
        {
            _canvasGroup = GetComponent<CanvasGroup>();
            if (_canvasGroup == null) _canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }

        public void SetCard(string cardCode, int cost)
        {
            CardCode = cardCode;
            _cardImage.texture = CardViewUtils.GetCardTexture(cardCode);
            _costText.text = cost.ToString();
        }

        public void UpdateCardUnitCoolDown(float ratio)
        {
            _coolDownFill.fillAmount = ratio;
        }

        public void DoInAnimation()
        {
            gameObject.SetActive(true);
            _coolDownFill.fillAmount = 1f;
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, 0.2f);
        }

        public void ReturnCard(bool hide)
        {
            transform.localPosition = Vector3.zero;
            gameObject.SetActive(!hide);
        }

        public void SetAvailable(bool available)
        {
            _canvasGroup.alpha = available ? 1f : 0.5f;
        }

        public void SetEnabled(bool enable)
        {
            _enabled = enable;
            _canvasGroup.interactable = enable;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_enabled || OnDragCard == null) return;
            if (!OnDragCard(SlotPosition, eventData.position)) ReturnCard(false);
        }
    }
}
