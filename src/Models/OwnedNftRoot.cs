/*
 * Mirrors a JSON result for owned NFTs: a root holding a count, a block hash and a list of
 * entries. Each entry nests contract, token id, metadata, token URI, media and contract metadata
 * objects.
 */
namespace JalveRix.Models
{
    /// <summary>
    /// Property names are lowercase so that a case-sensitive JSON deserializer can bind them to
    /// keys spelled the same way without rename attributes.
    /// </summary>
    public class Contract
    {
        public string address { get; set; }
    }

    public class TokenMetadata
    {
        public string tokenType { get; set; }
    }

    public class Id
    {
        public string tokenId { get; set; }
        public TokenMetadata tokenMetadata { get; set; }
    }

    public class TokenUri
    {
        public string raw { get; set; }
        public string gateway { get; set; }
    }

    public class Media
    {
        public string raw { get; set; }
        public string gateway { get; set; }
        public string thumbnail { get; set; }
        public string format { get; set; }
        public int bytes { get; set; }
    }

    public class Metadata
    {
        public string image { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    public class OpenSea
    {
        /// <summary>
        /// lastIngestedAt and timeLastUpdated bind to DateTime, so their text must be in a format
        /// the deserializer can parse.
        /// </summary>
        public DateTime lastIngestedAt { get; set; }
    }

    public class ContractMetadata
    {
        public string name { get; set; }
        public string symbol { get; set; }
        public string tokenType { get; set; }
        public string contractDeployer { get; set; }
        public int deployedBlockNumber { get; set; }
        public OpenSea openSea { get; set; }
    }

    public class OwnedNfts
    {
        public Contract contract { get; set; }
        public Id id { get; set; }
        /// <summary>
        /// balance is a string, so any numeric use has to parse it first.
        /// </summary>
        public string balance { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public Metadata metadata { get; set; }
        public TokenUri tokenUri { get; set; }
        public IList<Media> media { get; set; }
        public DateTime timeLastUpdated { get; set; }
        public ContractMetadata contractMetadata { get; set; }
    }

    public class OwnedNftRoot
    {
        public IList<OwnedNfts> ownedNfts { get; set; }
        public int totalCount { get; set; }
        public string blockHash { get; set; }
    }
}
