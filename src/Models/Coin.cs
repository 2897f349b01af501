/*
 * Describes one token holding with its chain, contract, amounts, prices and values, plus display
 * data such as icons, order, position and visibility.
 */
#nullable disable

namespace JalveRix.Models
{
    #region JalveRixJson

    public class Coin
    {
        public int Order { get; set; }
        public string Name { get; set; }
        public int Decimals { get; set; }
        public string Contract { get; set; }
        public string Area { get; set; }
        public string Chain { get; set; }
        public string ImageAddress { get; set; }
        /// <summary>
        /// Amount, RewardDebt and PendingShare are double while the price and value fields are
        /// decimal, so arithmetic that mixes them needs an explicit conversion.
        /// </summary>
        public double Amount { get; set; }
        public double RewardDebt { get; set; }
        public double PendingShare { get; set; }
        public string IconName { get; set; }
        public string IconName2 { get; set; }
        public decimal DollarValue { get; set; }
        public string ChainImageAddress{ get; set; }
        public decimal Value { get; set; }
        public decimal Price { get; set; }
        public decimal RewardPrice { get; set; }
        public decimal RewardValue { get; set; }
        public bool IsPair { get; set; }
        public int Position { get; set; }
        public bool IsVisible { get; set; }
    }

    #endregion
}
