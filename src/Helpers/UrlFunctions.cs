/*
 * Builds MetaMask deep links that open swap, liquidity-removal and portal pages for a token. It
 * also fills icon and chain image addresses on coins and balances, all under one image host. Token
 * pairs are recognised by splitting the name, and each part's contract or address is looked up in
 * the supplied list.
 */
using JalveRix.Models;

namespace JalveRix.Helpers
{
    public static class UrlFunctions
    {
        public const string PancakeSwapBaseUrl = "https://metamask.app.link/dapp/pancakeswap.finance/";
        /// <summary>
        /// CreatePridaViaUrl replaces the two placeholders with the chain and the token address.
        /// </summary>
        public const string PridaViaBaseUrl = "https://metamask.app.link/dapp/app.portals.fi/#/swap?chain=_XXCHAINXX_&inputCurrency=_XXCURRXX_";

        public const string ImageBaseUrl = "https://tokens.example/token_images/";

        public static string CreatePancakeSwapUrl(Coin coin, List<Coin> allCoins)
        {
            if (coin == null) return string.Empty;

            // A name with a dash is treated as a pair and gets a remove-liquidity link, using only
            // its first two parts. Lookup is by exact name, and a part with no match leaves an
            // empty path segment.
            var splitCoin = coin.Name.Split('-');
            if (splitCoin.Length > 1)
            {
                var token1 = splitCoin[0].Trim();
                var token2 = splitCoin[1].Trim();

                var info1 = allCoins.FirstOrDefault(x => x.Name == token1);
                var info2 = allCoins.FirstOrDefault(x => x.Name == token2);
                return $"{PancakeSwapBaseUrl}/remove/{info1?.Contract}/{info2?.Contract}";
            }
            // A single token's contract is taken from allCoins, not from coin itself.
            var coinInfo = allCoins.FirstOrDefault(x => x.Name == coin.Name);
            return $"https://metamask.app.link/dapp/pancakeswap.finance//swap?inputCurrency=" + coinInfo?.Contract;
        }

        public static string CreatePancakeSwapUrl(BalanceItem coin, BalanceItem[] allbalances)
        {
            if (coin == null) return string.Empty;

            var splitCoin = coin.Name.Split('-');
            if (splitCoin.Length > 1)
            {
                // Unlike the Coin overload, matching here ignores case, and a single token uses
                // its own Address without a lookup.
                var token1 = splitCoin[0].Trim().ToLower();
                var token2 = splitCoin[1].Trim().ToLower();

                var info1 = allbalances.FirstOrDefault(x => x.Name.ToLower() == token1);
                var info2 = allbalances.FirstOrDefault(x => x.Name.ToLower() == token2);
                return $"{PancakeSwapBaseUrl}/remove/{info1?.Address}/{info2?.Address}";
            }
            return $"https://metamask.app.link/dapp/pancakeswap.finance//swap?inputCurrency=" + coin?.Address;
        }

        public static string CreatePridaViaUrl(BalanceItem coin)
        {
            if (coin == null)
            {
                return string.Empty;
            }
            // Only "ethereum" is renamed, to "mainnet"; other network names pass through
            // unchanged.
            var chain = coin.Network == "ethereum" ? "mainnet" : coin.Network;
            return PridaViaBaseUrl.Replace("_XXCHAINXX_", chain).Replace("_XXCURRXX_", coin.Address);
        }

        public static void CreateImageNameFromTokenNames(List<Coin> allCoins, string splitter = "")
        {
            foreach (var coin in allCoins)
            {
                // An empty splitter uses the whole name. With "-", "Abc-Xyz" yields abc.png and
                // xyz.png icons; the parts aren't trimmed.
                if (splitter == string.Empty)
                {
                    coin.IconName = ImageBaseUrl + $"{coin.Name.ToLower()}.png";
                }
                else if (splitter != string.Empty)
                {
                    var splits = coin.Name.Split(splitter);
                    if (splits.Length > 1)
                    {
                        coin.IconName = ImageBaseUrl + $"{splits[0].ToLower()}.png";
                        coin.IconName2 = ImageBaseUrl + $"{splits[1].ToLower()}.png";
                    }
                    else
                    {
                        coin.IconName = ImageBaseUrl + $"{coin.Name.ToLower()}.png";
                    }
                }
            }
        }

        public static void CreateChainImageAddress(List<Coin> allCoins)
        {
            foreach (var coin in allCoins)
            {
                // The lowercased chain name gets "chain.png" appended, so "Abc" becomes
                // abcchain.png.
                coin.ChainImageAddress = ImageBaseUrl + $"{coin.Chain.ToLower()}chain.png";
            }
        }

        public static void CreateChainImageAddress(BalanceItem[] allBalances)
        {
            foreach (var balance in allBalances)
            {
                // Balances without a Key are skipped and keep their previous ChainImageAddress.
                // The chain is the text before the first colon, or the whole key if there is no
                // colon.
                if (balance.Key is null) continue;
                var splits = balance.Key.Split(":");
                balance.ChainImageAddress = ImageBaseUrl + $"{splits[0].ToLower()}chain.png";
            }
        }
    }
}
