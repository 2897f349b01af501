namespace JalveRix.Models
{
    public class WalletInfo
    {
        public List<Coin> CoinList { get; set; }
        public string ErrorMessage { get; set; }
    }
}
