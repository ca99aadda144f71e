/*
 * Spawns one ToBeDiscoveredCardView per model from a Resources prefab into the grid. Each item is
 * named after its card code, given its image and faded in. The header and the grid's parent are
 * shown only when the list is non-empty, and Start hides them until Bind runs.
 */
using System.Collections.Generic;
using Ui.Screens.Deck.View.Model;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ui.Screens.Deck.View
{
    public class ToBeDiscoveredGroupView : MonoBehaviour
    {
        private const string PathToPrefab = "UI/Views/Cards/CardToBeDiscoveredItem";

        [SerializeField]
        private Transform _cardGroup;

        [SerializeField]
        private GameObject _headerContainer;

        private GameObject _cardGameObject;

        public void Start()
        {
            ActivateParent(false);
        }

        public void Bind(List<ToBeDiscoveredCardViewModel> toBeDiscoveredCardViewModels)
        {
            // Loaded on every Bind and shared by all items of this call.
            _cardGameObject = (GameObject) Resources.Load(PathToPrefab);

            ActivateParent(toBeDiscoveredCardViewModels.Count > 0);

            toBeDiscoveredCardViewModels.ToObservable()
                .Subscribe(CreateToBeDiscoverCard);
        }

        private void ActivateParent(bool isActive)
        {
            _headerContainer.SetActive(isActive);
            _cardGroup.parent.gameObject.SetActive(isActive);
        }

        private void CreateToBeDiscoverCard(ToBeDiscoveredCardViewModel model)
        {
            // New items are added after any children already in _cardGroup; Bind does not remove
            // earlier ones.
            GameObject cardViewGameObject = Object.Instantiate(_cardGameObject, _cardGroup);

            SetGameObjectNameForDebugginPurposes(model, cardViewGameObject);

            ToBeDiscoveredCardView toBeDiscoveredCardView = cardViewGameObject.GetComponent<ToBeDiscoveredCardView>();
            toBeDiscoveredCardView.SetCardImage(model.Code);
            // FadeIn needs a CanvasGroup on the item's GameObject.
            CardEffects.FadeIn(toBeDiscoveredCardView);
        }

        private static void SetGameObjectNameForDebugginPurposes(ToBeDiscoveredCardViewModel model,
            GameObject cardViewGameObject)
        {
            cardViewGameObject.name = model.Code;
        }
    }
}
