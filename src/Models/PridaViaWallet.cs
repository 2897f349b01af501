/*
 * Returns a wallet's balance items together with a message and a flag marking an error.
 */
#nullable disable

namespace JalveRix.Models
{
    #region PridaViaWallet

    public class PridaViaWallet 
    {
        public BalanceItem[] Balances { get; set; }

        public string Message { get; set; }

        public bool IsError { get; set; }
    }

    #endregion
}
