/*
 * Models a user's faucet nodes and totals, with each amount kept alongside a matching dollar
 * field. Daily returns are summed from the nodes and converted to dollars with the stored price.
 */
#nullable disable

namespace JalveRix.Models
{
    #region PDripInfo

    public class PDripFaucet
    {
        public List<UserNode> Nodes { get; set; }

        //Total just for user
        public decimal DailyReturns
        {
            // Nodes has no default value, so it must be assigned before DailyReturns or
            // DollarDailyReturns is read; otherwise Sum throws on null.
            get { return Nodes.Sum(x => x.DailyPayout); }
        }

        public decimal DollarDailyReturns
        {
            // For example, node payouts of 1.5 and 2.5 at a price of 0.2 give 4 × 0.2 = 0.8.
            get { return DailyReturns * PDripPrice; }
        }

        public decimal TotalDeposit { get; set; }

        public decimal TotalAirdrop { get; set; }

        public decimal TotalClaimed { get; set; }

        public decimal TotalAvailableRewards { get; set; }

        public decimal PDripPrice { get; set; }

        /// <summary>
        /// Unlike the daily figures, these dollar totals are stored values and are not recomputed
        /// when PDripPrice changes.
        /// </summary>
        public decimal DollarTotalDeposit { get; set; }

        public decimal DollarTotalAirdrop { get; set; }

        public decimal DollarTotalClaimed { get; set; }

        public decimal DollarTotalAvailableRewards { get; set; }
    }

    public class UserNode
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Tier { get; set; }

        public decimal RealValue { get; set; }

        public decimal Value { get; set; }

        public decimal AvailableRewards { get; set; }

        public decimal TotalClaimed { get; set; }

        public long MintTimestamp { get; set; }

        public long ClaimTimestamp { get; set; }

        public decimal MaxPayout { get; set; }

        public decimal DailyPercent { get; set; }

        /// <summary>
        /// Appends a percent sign to the raw value, so DailyPercent 1.5 gives "1.5%".
        /// </summary>
        public string DailyPercentString { get { return $"{DailyPercent}%"; } }

        public decimal DailyPayout { get; set; }

        public decimal DollarRealValue { get; set; }

        public decimal DollarValue { get; set; }

        public decimal DollarAvailableRewards { get; set; }

        public decimal DollarTotalClaimed { get; set; }

        public decimal DollarMaxPayout { get; set; }

        public decimal DollarDailyPayout { get; set; }
    }
    #endregion
}
