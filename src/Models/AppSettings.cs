/*
 * Holds the app's saved wallets, the app version and whether zero balances should be shown.
 */
namespace JalveRix.Models
{
    #region JalveRixJson

    public class AppSettings
    {
        public List<Wallet> AllWallets { get; set; }

        public string AppVersion { get; set; }

        public bool ShowZeroBalances { get; set; }

        public AppSettings() { }
    }

    #endregion
}
