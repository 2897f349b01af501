/*
 * Fetches elephant info for the selected wallet and exposes it through an observable property for
 * binding. Both commands lead to DoGetData: GetData starts it on a thread-pool task and returns at
 * once, while RefreshData awaits it and then clears the refreshing flag.
 */
using JalveRix.Helpers;
using JalveRix.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class ElephantPageViewModel : BasePageViewModel
{
    [ObservableProperty] public ElephantInfo _elephantPageInfo;

    public ElephantPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
    }

    [RelayCommand]
    public void GetData()
    {
        Task.Run(async () => await DoGetData());
    }

    [RelayCommand]
    public async Task RefreshData()
    {
        // A load already marked busy makes a refresh do nothing, not even clear IsRefreshing.
        if (IsBusy)
            return;
        try
        {
            await DoGetData();
        }
        catch (Exception)
        {
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    protected override async Task<bool> DoGetData()
    {
        //If there is no wallet Selected, return false
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }

        try
        {
            // A failure here sets the error message and flag, and the finally block then clears
            // both the busy and the refreshing flags.
            ElephantPageInfo = await _dataService.GetElephantInfoAsync(CurrentWallet.Address, MainWallet.Address);
            return true;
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
    }
}
