/*
 * Describes staking farms. PulsexFarm holds one farm's staked amounts, rewards, prices and dollar
 * values. PulsexFarmInfo collects the farms and sums their incentive dollar values.
 */
namespace JalveRix.Models
{
    public class PulsexFarm
    {
        public string FarmName { get; set; }
        public decimal Staked { get; set; }
        public decimal Rewards { get; set; }

        public int Pid { get; set; }
        public decimal LpPrice { get; set; }
        public decimal IncPrice { get; set; }
        public string Coin1Url { get; set; }
        public string Coin2Url { get; set; }
        /// <summary>
        /// Always returns the same fixed image address, whatever the farm's data.
        /// </summary>
        public string Chain { get { return "https://images.example/nft_images/pulsechain.png"; } }

        public decimal LpDollarValue { get; set; }
        public decimal IncentiveDollarValue { get; set; }
    }

    public class PulsexFarmInfo
    {
        /// <summary>
        /// Starting with an empty list lets TotalRewards return 0 on a new instance. Setting Farms
        /// to null would make TotalRewards throw.
        /// </summary>
        public PulsexFarmInfo() { Farms = new List<PulsexFarm>(); }
        public List<PulsexFarm> Farms { get; set; }
        /// <summary>
        /// The sum is recomputed on every read, so it follows any changes made to the list.
        /// </summary>
        public decimal TotalRewards { get { return Farms.Sum(x => x.IncentiveDollarValue); } }
        public string ErrorMessage { get; set; }
    }
}
