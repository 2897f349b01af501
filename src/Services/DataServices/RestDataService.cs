/*
 * Fetches portfolio data from a REST API and turns each JSON response into a model type. Every
 * public method follows the same path: it returns an empty model when the device lacks internet
 * access, puts the caller's main wallet in the client's Wallet default header, sends a GET to a
 * fixed prefix plus the nftHash, and deserializes the body with camelCase names. A non-success
 * status or an exception inside the request also yields an empty model, so a failed call and a
 * call that found no data look alike to the caller. All endpoint prefixes derive from one base
 * address that the constructor reads once.
 */
using JalveRix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

#nullable disable

namespace JalveRix.Services.DataServices
{
    #region Web Call
    public class RestDataService : IRestDataService
    {
        /// <summary>
        /// One client with a 30-second timeout serves every call; its default headers are shared
        /// state, so the Wallet header set by one call stays on every later request until another
        /// call replaces it.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly string _baseAddress;
        private readonly string _scmUrl;
        private readonly string _walletInfoUrl;
        private readonly string _portalWalletInfoUrl;
        private readonly string _nftInfoUrl;        
        private readonly string _emUrl;
        private readonly string _pDripInfoUrl;
        private readonly string _pDripTeamInfoUrl;
        private readonly string _pDripFarmInfoUrl;
        private readonly string _coinTrackerUrl;
        private readonly string _pulsexFarmInfoUrl;

        /// <summary>
        /// The camelCase policy maps PascalCase model properties to lowercase-first JSON keys, for
        /// example ErrorMessage to errorMessage, while names already lowercase, such as trait_type,
        /// stay as they are; matching stays case-sensitive, so a key spelled ErrorMessage in the
        /// body would not bind.
        /// </summary>
        readonly JsonSerializerOptions _jsonSerializerOptions;

        public RestDataService()
        {
            _httpClient = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(30)
            };

            // The ?? operator replaces only a null result, so an unset variable falls back to the
            // built-in address, while a variable that is set but empty is used as is and leaves
            // every URL starting with /api.
            _baseAddress = Environment.GetEnvironmentVariable("PORTFOLIO_API_URL") ?? "https://portfolio-api.example";
            // Each prefix ends with a slash so the nftHash can be appended directly, giving base +
            // /api/ddd/cointracker/ + hash for this one.
            _coinTrackerUrl = _baseAddress + "/api/ddd/cointracker/";
            _pDripInfoUrl = _baseAddress + "/api/pdrip/";
            _pDripTeamInfoUrl = _baseAddress + "/api/pdrip/myteam/";
            _pDripFarmInfoUrl = _baseAddress + "/api/pfarm/farms/";
            _pulsexFarmInfoUrl = _baseAddress + "/api/pulsex/farms/";

            // This prefix is not a full route on its own: GetScmUserInfoAsync adds myscm/ before
            // the hash.
            _scmUrl = _baseAddress + "/api/scm/";
            _emUrl = _baseAddress + "/api/elephant/info/";
            _walletInfoUrl = _baseAddress + "/api/wallet/";
            // The V2 prefix nests under the plain wallet prefix and differs only by the V2/
            // segment; GetPortalWalletInfoAsync uses it, while GetWalletInfoAsync uses the plain
            // one.
            _portalWalletInfoUrl = _baseAddress + "/api/wallet/V2/";
            _nftInfoUrl = _baseAddress + "/api/wallet/nftsV2/";

            _jsonSerializerOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

        }

        public async Task<CoinPriceInfo> GetCoinTrackerInfoAsync(string nftHash, string mainWallet)
        {
            // Only the Internet value passes; Local, ConstrainedInternet, Unknown and None all
            // return an empty model without sending any request.
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new CoinPriceInfo();
            }

            try
            {
                // The header has to be set before GetAsync, because the request picks up the
                // client's default headers when it is sent.
                SetWalletHeader(mainWallet);

                // The nftHash is appended without URL encoding, so it must already be a valid path
                // segment; a null hash interpolates as empty and requests the bare prefix.
                HttpResponseMessage response = await _httpClient.GetAsync($"{_coinTrackerUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    // Deserialize returns null when the body is the JSON literal null, so this
                    // method can still hand back null despite its fallbacks.
                    var result = JsonSerializer.Deserialize<CoinPriceInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new CoinPriceInfo();
                }
            }
            catch (Exception ex)
            {
                // A request that exceeds the 30-second timeout throws TaskCanceledException and
                // ends here, along with network failures and malformed JSON.
                return new CoinPriceInfo();
            }
        }
        /// <summary>
        /// Same flow as the coin tracker call, against the pulsex farms prefix.
        /// </summary>
        public async Task<PulsexFarmInfo> GetPulsexFarmInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new PulsexFarmInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_pulsexFarmInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<PulsexFarmInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new PulsexFarmInfo();
                }
            }
            catch (Exception ex)
            {
                return new PulsexFarmInfo();
            }
        }
        /// <summary>
        /// The three pdrip-related methods send the same nftHash to different routes:
        /// /api/pdrip/{hash} here, /api/pdrip/myteam/{hash} for the team and
        /// /api/pfarm/farms/{hash} for the farms.
        /// </summary>
        public async Task<PDripInfo> GetPDripInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new PDripInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_pDripInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<PDripInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new PDripInfo();
                }
            }
            catch (Exception ex)
            {
                return new PDripInfo();
            }
        }
        /// <summary>
        /// Same flow, against the myteam route under the pdrip prefix.
        /// </summary>
        public async Task<PDripTeamInfo> GetPDripTeamInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new PDripTeamInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_pDripTeamInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<PDripTeamInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new PDripTeamInfo();
                }
            }
            catch (Exception ex)
            {
                return new PDripTeamInfo();
            }
        }
        /// <summary>
        /// Same flow, against the pfarm farms route.
        /// </summary>
        public async Task<PDripFarmInfo> GetPDripFarmInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new PDripFarmInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_pDripFarmInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<PDripFarmInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new PDripFarmInfo();
                }
            }
            catch (Exception ex)
            {
                return new PDripFarmInfo();
            }
        }        
        public async Task<ScmUserInfo> GetScmUserInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new ScmUserInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                // The extra segment gives base + /api/scm/myscm/ + hash.
                HttpResponseMessage response = await _httpClient.GetAsync($"{_scmUrl}myscm/{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<ScmUserInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new ScmUserInfo();
                }
            }
            catch (Exception ex)
            {
                return new ScmUserInfo();
            }
        }                
        public async Task<ElephantInfo> GetElephantInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new ElephantInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_emUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    // This reads the nested sections and NFT lists in one pass; a section missing
                    // from the JSON keeps its empty default object, while Tokens and ElephantNfts
                    // stay null when their keys are absent.
                    var result = JsonSerializer.Deserialize<ElephantInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new ElephantInfo();
                }
            }
            catch (Exception ex)
            {
                return new ElephantInfo();
            }
        }        
        /// <summary>
        /// Same flow, against the plain wallet prefix with no V2 segment.
        /// </summary>
        public async Task<WalletInfo> GetWalletInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new WalletInfo();
            }

            try
            {
                SetWalletHeader(mainWallet);
                HttpResponseMessage response = await _httpClient.GetAsync($"{_walletInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<WalletInfo>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new WalletInfo();
                }
            }
            catch (Exception ex)
            {
                return new WalletInfo();
            }
        }
        /// <summary>
        /// The optional wwWallet is sent as a query parameter alongside the mainWallet header; the
        /// two can differ.
        /// </summary>
        public async Task<PridaViaWallet> GetPortalWalletInfoAsync(string nftHash, string mainWallet, string wwWallet = null)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new PridaViaWallet();
            }

            try
            {
                SetWalletHeader(mainWallet);

                // Null or empty wwWallet omits the query string; otherwise, for hash h and wallet
                // w, the URL is base + /api/wallet/V2/h?wallet=w, and w is not URL-encoded.
                string url = string.IsNullOrEmpty(wwWallet) ? $"{_portalWalletInfoUrl}{nftHash}"
                    : $"{_portalWalletInfoUrl}{nftHash}?wallet={wwWallet}";

                HttpResponseMessage response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var result = JsonSerializer.Deserialize<PridaViaWallet>(content, _jsonSerializerOptions);

                    return result;
                }
                else
                {
                    return new PridaViaWallet();
                }
            }
            catch (Exception ex)
            {
                return new PridaViaWallet();
            }
        }
        public async Task<List<SimpleNft>> GetNftInfoAsync(string nftHash, string mainWallet)
        {
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                return new List<SimpleNft>();
            }

            try
            {
                SetWalletHeader(mainWallet);

                HttpResponseMessage response = await _httpClient.GetAsync($"{_nftInfoUrl}{nftHash}");

                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    // The body must be a JSON array; an object body makes Deserialize throw, and
                    // the catch turns that into an empty list.
                    var result = JsonSerializer.Deserialize<List<SimpleNft>>(content, _jsonSerializerOptions);
                    
                    return result;
                }
                else
                {
                    return new List<SimpleNft>();
                }
            }
            catch (Exception ex)
            {
                return new List<SimpleNft>();
            }
        }

        /// <summary>
        /// Replaces the single Wallet value on the shared client rather than attaching it to one
        /// request, so it affects every request sent after it.
        /// </summary>
        private void SetWalletHeader(string wallet)
        {
            if (_httpClient != null)
            {
                // The lock stops two concurrent callers from interleaving their remove and add
                // steps and leaving two Wallet values.
                lock (_httpClient)
                {
                    // Remove comes first because Add on its own would append a second Wallet value
                    // next to the old one instead of replacing it.
                    _httpClient.DefaultRequestHeaders.Remove("Wallet");
                    _httpClient.DefaultRequestHeaders.Add("Wallet", wallet);
                }
            }
        }       
    }
    #endregion
}
