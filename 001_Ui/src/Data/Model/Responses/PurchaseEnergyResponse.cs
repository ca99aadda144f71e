/*
 * Serializable energy purchase response holding the updated wallet.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class PurchaseEnergyResponse
    {
        public WalletResponse wallet;
    }
}
