/*
 * Describes staking farms, giving each farm's staked amount, rewards, prices, coin images and
 * dollar values. It also sums those dollar values across all farms into a reward total and a
 * locked-value total.
 */
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace JalveRix.Models
{
    public class PDripFarm
    {
        public string FarmName { get; set; }

        public decimal Staked { get; set; }

        /// <summary>
        /// Formats Staked with NumOfDecimals fixed decimals; for example, Staked 12.3456 with
        /// NumOfDecimals 2 gives "12.35".
        /// </summary>
        public string StakedFormat 
        {
            get
            {
                return Staked.ToString($"F{NumOfDecimals}");
            }
        }

        public decimal Rewards { get; set; }

        public int Pid { get; set; }

        public decimal LpPrice { get; set; }

        public decimal IncPrice { get; set; }

        public string Coin1Url { get; set; }

        public string Coin2Url { get; set; }

        public string Chain { get { return $"https://portfolio-api.example/nft_images/pulsechain.png"; } }

        public decimal LpDollarValue { get; set; }

        public decimal H2ODollarValue { get; set; }

        public int NumOfDecimals { get; set; }
    }

    public class PDripFarmInfo
    {
        public List<PDripFarm> Farms { get; set; }

        public string ErrorMessage { get; set; }

        public decimal TotalRewards
        {
            get { return Farms.Sum(x => x.H2ODollarValue); }
        }

        public decimal TotalValueLocked
        {
            get { return Farms.Sum(x => x.LpDollarValue); }
        }

        /// <summary>
        /// Because Farms starts as an empty list, both totals are 0 rather than throwing; if Farms
        /// is later set to null, reading either total throws.
        /// </summary>
        public PDripFarmInfo()
        {
            Farms = new List<PDripFarm>();
        }
    }
}
