/*
 * Adds the coin list to the partial WalletInfo class.
 */
namespace JalveRix.Models
{
    public partial class WalletInfo
    {
        public List<Coin> CoinList { get; set; }
    }
}
