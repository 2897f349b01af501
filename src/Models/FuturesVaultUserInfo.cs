/*
 * Holds one user's vault position: deposits, compounded deposits, balance, payouts, rewards, the
 * available amount and a last-action time kept as a long.
 */
#nullable disable

namespace JalveRix.Models
{
    #region FuturesVaultUserInfo

    public class FuturesVaultUserInfo
    {
        public bool IsUser { get; set; }
        public decimal Deposits { get; set; }
        public decimal CompoundDeposits { get; set; }
        public decimal Balance { get; set; }
        public decimal Payouts { get; set; }
        public decimal Rewards { get; set; }
        public decimal Available { get; set; }
        public long LastTime { get; set; }
    }

    #endregion
}
