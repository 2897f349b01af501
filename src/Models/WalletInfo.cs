/*
 * Holds a wallet's token balances with a filter and an error message. Each balance item carries
 * chain and token details plus display strings built from its raw fields.
 */
using System.ComponentModel;
using JalveRix.Helpers;

#nullable disable

namespace JalveRix.Models
{
    #region WalletInfoJson

    public partial class WalletInfo : INotifyPropertyChanged
    {
        public string Filter { get; set; }

        public List<BalanceItem> Balances { get; set; }

        public string ErrorMessage { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public partial class BalanceItem
    {
        public string ChainName { get; set; }
        public int ChainId { get; set; }
        public string TokenName { get; set; }
        public string TokenSymbol { get; set; }
        public string TokenAddress { get; set; }
        public int TokenDecimals { get; set; }
        public long TokenBalance { get; set; }
        /// <summary>
        /// Formats TokenBalance through the ToFormattedCrypto helper using TokenDecimals, then
        /// appends the symbol.
        /// </summary>
        public string TokenBalanceString => $"{TokenBalance.ToFormattedCrypto(TokenDecimals)} {TokenSymbol}";
        /// <summary>
        /// The image address is built only from TokenSymbol, so tokens that share a symbol get the
        /// same image address.
        /// </summary>
        public string TokenImageAddress => $"https://token-images.example/images/{TokenSymbol}.png";
        public decimal TokenValue { get; set; }
        public string TokenValueString => $"${TokenValue}";
        public decimal TokenPrice { get; set; }
        public string TokenPriceString => $"${TokenPrice}";
        public string AseetType { get; set; }
        public string TokenType { get; set; }
        public int TokenIndex { get; set; }
        public decimal TokenAmount { get; set; }
        public double TokenAmount_USD { get; set; }
        /// <summary>
        /// IsVisible is true only for a positive raw balance, so a zero or negative balance reports
        /// false.
        /// </summary>
        public bool IsVisible => (TokenBalance > 0);
    }
    #endregion
}
