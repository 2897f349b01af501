/*
 * Snapshots one user's and the protocol's figures in coin units. Each *Dollar property is computed
 * on every read as CoinPrice times its paired amount, and nothing is cached. Until CoinPrice is
 * set it is 0, so every dollar value reads 0. Counts and miner figures are longs or ints and have
 * no dollar counterpart.
 */
namespace JalveRix.Models
{
    public class ScmUserInfo
    {
        public decimal TotalDeposits { get; set; }
        /// <summary>
        /// For example, a CoinPrice of 0.5 and TotalDeposits of 200 give 100.
        /// </summary>
        public decimal TotalDepositsDollar { get { return CoinPrice * TotalDeposits; } }
        public decimal TotalCompounds { get; set; }
        public decimal TotalCompoundsDollar { get { return CoinPrice * TotalCompounds; } }
        /// <summary>
        /// These long fields are held as raw values. None of them is scaled or converted here.
        /// </summary>
        public long LastAction { get; set; }
        public long AvailableMinerRewards { get; set; }
        public long AvailableMiners { get; set; }
        public decimal AvailableRewards { get; set; }
        public decimal AvailableRewardsDollar { get { return CoinPrice * AvailableRewards; } }
        public long MinerRewardsSinceLastAction { get; set; }
        public long Miners { get; set; }
        public string Referrer { get; set; }
        public int Referrals { get; set; }
        public decimal TotalWithdrawals { get; set; }
        public decimal TotalWithdrawalsDollar { get { return CoinPrice * TotalWithdrawals; } }
        public decimal ReferralRewards { get; set; }
        public decimal ReferralRewardsDollar { get { return CoinPrice * ReferralRewards; } }
        public decimal ReferralMinerRewards { get; set; }
        public int SecondsSinceLastAction { get; set; }
        public decimal UserDailyYield { get; set; }

        public decimal MaxPayout { get; set; }
        public decimal MaxPayoutDollar { get { return CoinPrice * MaxPayout; } }
        public bool MaxPayoutReached { get; set; }
        public bool IsBlacklisted { get; set; }
        /// <summary>
        /// Changing CoinPrice changes every *Dollar property at once, because all of them read it
        /// directly.
        /// </summary>
        public decimal CoinPrice { get; set; }
        public decimal UserRoiPercent { get; set; }
        public decimal SpoofedContractBalance { get; set; }
        public decimal ProtocolBalance { get; set; }
        public decimal ProtocolBalanceDollar { get { return CoinPrice * ProtocolBalance; } }
        public decimal ProtocolTotalCompound { get; set; }
        public decimal ProtocolTotalCompoundDollar { get { return CoinPrice * ProtocolTotalCompound; } }
        public decimal ProtocolTotalLocked { get; set; }
        public decimal ProtocolTotalLockedDollar { get { return CoinPrice * ProtocolTotalLocked; } }
        public decimal ProtocolTotalRefBonus { get; set; }
        public decimal ProtocolTotalRefBonusDollar { get { return CoinPrice * ProtocolTotalRefBonus; } }
        public decimal MarketValue { get; set; }
        public decimal MarketValueDollar { get { return CoinPrice * MarketValue; } }
        public int ProtocolTotalUsers { get; set; }
        public decimal ProtocolTotalWithdrawals { get; set; }
        public decimal ProtocolTotalWithdrawalsDollar { get { return CoinPrice* ProtocolTotalWithdrawals; } }
        public long ProtocolReflectionPool { get; set; }
        public long ProtocolBurntMiners { get; set; }
        /// <summary>
        /// Stays null unless it is assigned. The class itself never sets it.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
