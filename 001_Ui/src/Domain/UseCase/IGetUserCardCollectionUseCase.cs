/*
 * Returns the player's cards as a list of PlayerCard.
 */
using System.Collections.Generic;
using Domain.Model.Card;

namespace Domain.UseCase
{
    public interface IGetUserCardCollectionUseCase
    {
        List<PlayerCard> GetPlayerCards();
    }
}
