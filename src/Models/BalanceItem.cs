/*
 * Holds one token balance entry. It carries token identity and chain fields, a unit price, the
 * balance both as a float and as raw text, a dollar value, image addresses and a stale-price flag.
 * It contains no logic, and every property is a plain settable value.
 */
namespace JalveRix.Models
{
    public partial class BalanceItem
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public int Decimals { get; set; }
        public string Symbol { get; set; }
        public float Price { get; set; }
        public string Address { get; set; }
        public string Platform { get; set; }
        public string Network { get; set; }
        public DateTime UpdatedAt { get; set; }
        public DateTime CreatedAt { get; set; }
        public object[] Tokens { get; set; }

        public string Image { get; set; }
        public float BalanceUSD { get; set; }
        public float Balance { get; set; }
        public string RawBalance { get; set; }
        public string ChainImageAddress { get; set; }
        public bool IsPriceStale { get; set; }
    }
}
