/*
 * Collects one user's staked amounts and pending shares for each pool, the locked and reward share
 * totals, and two wallet balances, with an error message for failed reads.
 */
namespace JalveRix.Models
{
    public class DexUserInfo
    {
        public decimal StakedUsdcUsdex { get; set; }

        public decimal StakedBnbDexShare { get; set; }

        public decimal StakedWdexDexShare { get; set; }

        public decimal PendingShareUsdcUsdex { get; set; }

        public decimal PendingShareBnbDexShare { get; set; }

        public decimal PendingShareWdexDexShare { get; set; }

        public decimal DexShareLocked { get; set; }

        public decimal DexShareRewards { get; set; }

        public decimal WalletEtfBalance { get; set; }

        public decimal WalletIraBalance { get; set; }

        public string ErrorMessage { get; set; }
    }
}
