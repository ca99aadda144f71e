/*
 * Player contract: settable progress, read-only profile and crown, an Elo rating, and the current
 * level read through GetCurrentLevel.
 */
using Domain.Model.Deck;
using JetBrains.Annotations;
using UnityEngine;
using Assets.Scripts.Domain.Model;
using Catalogue;
using Newtonsoft.Json;

namespace Domain.Model {
    public interface IPlayer {
        PlayerProgress PlayerProgress { get; set; }
        PlayerProfile PlayerProfile { get; }

        PlayerCrown PlayerCrown { get; }
        int EloRating { get; }
        int GetCurrentLevel();
    }
}
