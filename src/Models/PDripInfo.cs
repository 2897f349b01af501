/*
 * Bundles a user's faucet and team data with the token and pulse prices, a pool amount and an
 * error message.
 */
#nullable disable

namespace JalveRix.Models
{
    #region PDripInfo

    public class PDripInfo
    {
        public PDripFaucet Faucet { get; set; }

        public PDripTeam Team { get; set; }

        public decimal PDripPrice { get; set; }

        public decimal PulsePrice { get; set; }

        public long PDripPoolAmount { get; set; }

        public string ErrorMessage { get; set; }
    }
    #endregion
}
