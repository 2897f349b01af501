/*
 * Groups NFT entries, each with a URI, a name and an item number.
 */
#nullable disable

namespace JalveRix.Models
{
    #region JalveRixJson

    public class NftCollection
    {
        public List<NftInfo> Nfts { get; set; }

        public NftCollection()
        {
            // Starting with an empty list lets callers add items without a null check.
            Nfts = new List<NftInfo>();
        }
    }

    public class NftInfo
    {
        public string Uri { get; set; }

        public string Name { get; set; }

        public int ItemNumber { get; set; }
    }

    #endregion
}
