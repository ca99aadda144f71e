/*
 * Serializable wallet; PlayerModelMapper reads only softCurrency from it.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class WalletResponse
    {
        public int softCurrency;
        public int hardCurrency;
    }
}
