/*
 * Carries the latest price of each coin together with its chain, contract and lookup identifiers,
 * and wraps a list of these with an error message so a failed lookup can be reported.
 */
#nullable disable

namespace JalveRix.Models
{
    #region CoinPriceJson

    public class CoinPrice
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Symbol { get; set; }

        public string Chain { get; set; }

        public string GeckoChain { get; set; }

        public string GeckoApiId { get; set; }

        public string ContractAddress { get; set; }

        public decimal Price { get; set; }

        public bool IsPair { get; set; }

        public DateTime LastUpdate { get; set; }

        public bool IsStablePool { get; set; }

        public string TombPairAddresses { get; set; }

        public bool UseDexScreener { get; set; }

        public bool CoinTracker { get; set; }
    }

    /// <summary>
    /// CoinPriceInfo pairs the list of prices with an error text, so one result can report either
    /// outcome.
    /// </summary>
    public class CoinPriceInfo
    {
        public List<CoinPrice> Coins { get; set; }

        public string ErrorMessage { get; set; }
    }

    #endregion
}
