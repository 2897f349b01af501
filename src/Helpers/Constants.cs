/*
 * Numeric timer identifiers. HandleNotification adds each one to a per-wallet offset of index ×
 * 1000, and every value here stays below 1000.
 */
namespace JalveRix.Helpers
{
    public class Constants
    {
        public enum TimerId
        {
            MamClaim = 1,
            MamSnipe = 2,
            FofClaim = 10,
            MofClaim = 11,
            CofClaim = 12,
            EofClaim = 13,
            TfmClaim = 14,
            ArkVault = 15,
            ScmClaim = 16,
            DddClaim = 17,
            pDripFaucetClaim = 18,
            pDripGardenClaim = 100
        }
    }

    public enum NotificationTypes
    {
        /// <summary>
        /// Shares the value 16 with ScmClaim.
        /// </summary>
        EventTimer = (int)Constants.TimerId.ScmClaim
    }
}
