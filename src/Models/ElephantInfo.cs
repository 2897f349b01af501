/*
 * Describes an elephant info result as read from JSON: a summary with three nested sections, an
 * error text and a price, plus the unlimited-section types whose NFT entries keep lowercase
 * property names.
 */
#nullable disable

namespace JalveRix.Models
{
    #region ElephantInfo

    public class ElephantInfo
    {
        /// <summary>
        /// Sections start as empty objects, so a bare new ElephantInfo, as returned on fetch
        /// failures, has no null sections; an explicit JSON null still overwrites them.
        /// </summary>
        public FuturesVaultUserInfo FuturesVault { get; set; } = new();
        public StampedeUserInfo StampedeInfo { get; set; } = new();
        public ElephantUnlimitedInfo UnlmitedInfo { get; set; } = new();
        public string ErrorMessage { get; set; }
        public decimal ElephantPrice { get; set; }
    }

    #endregion

    #region ElephantUnlimitedJson

    public class Attribute
    {
        public string trait_type { get; set; }
        public string value { get; set; }
    }

    public class ElephantNft
    {
        public string name { get; set; }
        public string description { get; set; }
        public string image { get; set; }
        public string id { get; set; }
        public List<Attribute> attributes { get; set; }
    }

    public class ElephantUnlimitedInfo
    {
        public List<string> Tokens { get; set; }
        public decimal AvailableRewards { get; set; }
        public decimal TotalRewards { get; set; }
        public decimal AvailableRewardsDollarValue { get; set; }
        public decimal TotalRewardsDollarValue { get; set; }
        public List<ElephantNft> ElephantNfts { get; set; }
    }
    #endregion
}
