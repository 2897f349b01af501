/*
 * Declares asynchronous lookups that each take an NFT hash and a main wallet. All but the last
 * return one model from JalveRix.Models; the last returns a list of SimpleNft.
 */
using JalveRix.Models;

#nullable disable

namespace JalveRix.Services.DataServices;

public interface IRestDataService
{
    Task<CoinPriceInfo> GetCoinTrackerInfoAsync(string nftHash, string mainWallet);
    Task<PulsexFarmInfo> GetPulsexFarmInfoAsync(string nftHash, string mainWallet);
    Task<PDripInfo> GetPDripInfoAsync(string nftHash, string mainWallet);
    Task<PDripTeamInfo> GetPDripTeamInfoAsync(string nftHash, string mainWallet);
    Task<PDripFarmInfo> GetPDripFarmInfoAsync(string nftHash, string mainWallet);
    Task<ScmUserInfo> GetScmUserInfoAsync(string nftHash, string mainWallet);
    Task<ElephantInfo> GetElephantInfoAsync(string nftHash, string mainWallet);
    Task<WalletInfo> GetWalletInfoAsync(string nftHash, string mainWallet);
    /// <summary>
    /// Only this lookup takes a third wallet, which may be left out and then arrives as null.
    /// </summary>
    Task<PridaViaWallet> GetPortalWalletInfoAsync(string nftHash, string mainWallet, string wwWallet = null);
    Task<List<SimpleNft>> GetNftInfoAsync(string nftHash, string mainWallet);
}
