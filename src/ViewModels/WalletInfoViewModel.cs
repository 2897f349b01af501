/*
 * Loads a wallet's token balances from the REST data service and exposes them as observable
 * properties for a page. DoGetData fetches for the current wallet and DoGetWwData for a watched
 * address. Both fill allBalances, publish the 30 highest by USD value with a flag for more, and
 * sum the total. ViewAllBalances later swaps in the full sorted list, so it needs a prior
 * successful fetch. Errors become LastError and IsInErrorState instead of being thrown, and the
 * busy and refresh flags are cleared in finally blocks.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Models;
using JalveRix.Helpers;
using JalveRix.Services;
using System.Resources;

namespace JalveRix.ViewModels;

public partial class WalletInfoViewModel : BasePageViewModel
{
    [ObservableProperty]
    public PridaViaWallet _walletInfo;
    
    [ObservableProperty]
    public List<BalanceItem> _balancesOverMinimum;

    [ObservableProperty]
    public List<BalanceItem> _balancesUnderMinimum;

    [ObservableProperty]
    public bool _hasMoreBalances;

    [ObservableProperty]
    public float _minimumBalanceValue = BALANCE_MIN;

    [ObservableProperty]
    public string _walletWatcherAddress;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsNotShowingUnderMinimum))]
    public bool _isShowingUnderMinimum;

    [ObservableProperty]
    public float _totalWalletValue;
    
    private const float BALANCE_MIN = 20f;

    /// <summary>
    /// Full balance list from the last successful fetch; the displayed lists are derived from it.
    /// </summary>
    List<BalanceItem> allBalances;
    
    public WalletInfoViewModel(WalletService walletService, Services.DataServices.IRestDataService dataService) :  base(walletService, dataService)
    {
    }

    public bool IsNotShowingUnderMinimum => !IsShowingUnderMinimum;
    
    [RelayCommand]
    public async Task RefreshData()
    {
        // Cleared before the busy check, so every refresh call drops the watched address, and a
        // later GetWalletWatcherData reports "No wallet is Selected to Watch" until a new one is
        // set.
        WalletWatcherAddress = null;

        if (IsBusy)
            return;

        try
        {
            await DoGetData();
            return;
        }
        catch (Exception)
        {
            return;
        }
        finally
        {
            IsRefreshing = false;
        }

    }

    public async Task GetWalletWatcherData()
    {
        // Prevents overlapping loads; IsBusy is set here and cleared both here and inside
        // DoGetWwData.
        if (IsBusy)
            return;

        try
        {
            IsBusy = true;
            await DoGetWwData();
            return;
        }
        catch (Exception)
        {
            return;
        }
        finally
        {
            IsBusy = false;

        }
    }

    public void ViewAllBalances()
    {
        // Shows every balance, highest USD value first, and hides the "more" indicator.
        BalancesOverMinimum = allBalances.OrderByDescending(x => x.BalanceUSD).ToList();
        HasMoreBalances = false;
    }

    protected async Task<bool> DoGetWwData()
    {
        if (string.IsNullOrEmpty(WalletWatcherAddress))
            {
                LastError = "No wallet is Selected to Watch";
                IsInErrorState = true;
                return false;
            }

            try
            {
                // Same request as DoGetData, but with the watched address as the third argument
                // instead of null.
                var response = await _dataService.GetPortalWalletInfoAsync(CurrentWallet.Address, MainWallet.Address, WalletWatcherAddress);
                UrlFunctions.CreateChainImageAddress(response.Balances);

                allBalances = response.Balances.ToList();

                // Example: 45 balances give the top 30 here and HasMoreBalances true; 30 or fewer
                // give all of them and false.
                BalancesOverMinimum = allBalances.OrderByDescending(x => x.BalanceUSD).Take(30).ToList();
                HasMoreBalances = response.Balances.Length > 30;
                    
                TotalWalletValue = allBalances.Sum(x => x.BalanceUSD);

                WalletInfo = response;

            }
            catch (Exception)
            {
                LastError = "There was a problem retrieving the data";
                IsInErrorState = true;
                return false;
            }
            finally
            {
                IsBusy = false;
                IsRefreshing = false;
            }

            return true;
        
    }
    
    [RelayCommand]
    public void GetData()
    {
        // Starts the load on a thread-pool task without awaiting it; the returned bool stays
        // inside the task, and DoGetData's catch turns failures into LastError.
        Task.Run(async () => await DoGetData());
        
    }

    protected override async Task<bool> DoGetData()
    {
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }

        try
        {
            var response =await _dataService.GetPortalWalletInfoAsync(CurrentWallet.Address, MainWallet.Address, null);

            UrlFunctions.CreateChainImageAddress(response.Balances);

            allBalances = response.Balances.ToList();

            BalancesOverMinimum = allBalances.OrderByDescending(x => x.BalanceUSD).Take(30).ToList();
            HasMoreBalances = response.Balances.Length > 30;
            
            TotalWalletValue = allBalances.Sum(x => x.BalanceUSD);

            WalletInfo = response;

        }
        catch (Exception)
        {
            LastError = "There was a problem retrieving the data";
            IsInErrorState = true;
            return false;
        }
        finally
        {
            IsBusy = false;
            IsRefreshing = false;
        }

        return true;
    }
}
