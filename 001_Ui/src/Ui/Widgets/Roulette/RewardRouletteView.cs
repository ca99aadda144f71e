/*
 * Drives a reward roulette in the UI: Initialize fills the slots and the wheel from one reward
 * list, SpinTo returns the wheel's spin observable, and the buttons, edge sprite and visibility
 * are switched around a spin.
 */
using System;
using System.Collections.Generic;
using Reward;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets.Roulette
{
    public class RewardRouletteView : MonoBehaviour
    {
        public RewardRoulette roulette;
        public Button spinButton;
        public Button willySpinButton;
        public List<RewardSlot> rewardSlots;
        public Image edge;
        public Sprite winEdge;
        public Sprite loseEdge;
        public Transform _lights;

        void Update()
        {
            // Copies the rotation every frame so the lights turn with the wheel.
            _lights.transform.eulerAngles = roulette.transform.eulerAngles;
        }
        
        public virtual UniRx.IObservable<IReward> SpinTo(IReward reward)
        {
            return roulette.SpinUntil(reward);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }

        public virtual void OnSpinButtonClicked(Action rouletteSpinned)
        {
            // Both buttons invoke the same callback; each call adds listeners again, so calling it
            // twice fires the callback twice per click.
            spinButton.onClick.AddListener(rouletteSpinned.Invoke);
            willySpinButton.onClick.AddListener(rouletteSpinned.Invoke);
        }

        public void Initialize(IList<IReward> rewards)
        {
            // Slots are indexed by reward position, so rewardSlots needs at least rewards.Count
            // entries.
            for (int i = 0; i < rewards.Count; i++)
            {
                rewardSlots[i].Configure(rewards[i]);
            }
            
            roulette.SetRewards(rewards);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
        
        public void HideButton()
        {
            // Disables both spin buttons rather than hiding them.
            spinButton.interactable = false;
            willySpinButton.interactable = false;
        }

        public void ShowEdgeWhenWin()
        {
            edge.sprite = winEdge;
        }

        public void ShowEdgeWhenLose()
        {
            edge.sprite = loseEdge;
        }
    }
}
