/*
 * Fills a locked-card group with its title, card count and arena icon. It then spawns one card
 * item per model from a Resources prefab, one per frame after a short delay. The group object
 * stays inactive while items spawn and is activated when the sequence completes, so cards never
 * show half-built.
 */
using System.Collections.Generic;
using System.Linq;
using Configuration;
using UnityEngine;
using UnityEngine.UI;
using Ui.Screens.Deck.View.Model;
using UniRx;

namespace Ui.Screens.Deck.View
{
    public class LockedCardGroupView : MonoBehaviour
    {
        private const string PathToPrefab = "UI/Views/Cards/CardLockedItem";
        /// <summary>
        /// Frames to wait after Bind before the first card is spawned.
        /// </summary>
        private const int FramesBeforeBegin = 8;
        
        [SerializeField]
        private Transform _cardGroup;
        [SerializeField]
        private Text _groupTitle;
        [SerializeField]
        private Text _cardCount;
        [SerializeField]
        private Image _arenaIcon;
        [SerializeField]
        private ArenaConfigurationRepository _arenaConfigurationRepository;

        private GameObject _gameObject;

        public void Bind(LockedCardGroupViewModel lockedCardGroupViewModel)
        {
            List<LockedCardViewModel> lockedCardViewModels = lockedCardGroupViewModel.LockedCardViewModels;
            _cardCount.text = lockedCardViewModels.Count.ToString();
            _groupTitle.text = lockedCardGroupViewModel.GroupTitle;
            // The prefab is loaded again on every Bind and shared by all cards in this group.
            _gameObject = (GameObject) Resources.Load(PathToPrefab);
            _arenaIcon.sprite = _arenaConfigurationRepository.GetIconByCode(lockedCardGroupViewModel.ArenaCode);
            // Kept hidden until DoOnCompleted below reactivates it.
            gameObject.SetActive(false);

            // Zipping with a one-frame interval releases one model per frame. With 5 models: wait
            // 8 frames, spawn across 5 frames, then activate the group.
            lockedCardViewModels.ToObservable()
                .DelayFrame(FramesBeforeBegin)
                .Zip(Observable.IntervalFrame(1), (model, l) => model)
                .DoOnCompleted(() => gameObject.SetActive(true))
                .Subscribe(CreateLockedCardView);
        }

        private void CreateLockedCardView(LockedCardViewModel model)
        {
            // Parented to _cardGroup, so cards appear in model order.
            GameObject cardViewGameObject = Instantiate(_gameObject, _cardGroup);

            SetGameObjectNameForDebugginsPurposes(model, cardViewGameObject);

            LockedCardView lockedCardView = cardViewGameObject.GetComponent<LockedCardView>();
            lockedCardView.SetCardImage(model.Code);
        }

        private static void SetGameObjectNameForDebugginsPurposes(LockedCardViewModel model, GameObject cardViewGameObject)
        {
            cardViewGameObject.name = model.Code;
        }
    }
}
