/*
 * Loads the selected wallet's PulseX farm data through the data service and exposes it as bindable
 * properties. RefreshData and GetData both run DoGetData. DoGetData sets LastError and
 * IsInErrorState when no wallet is selected or the fetch fails. It clears IsBusy and IsRefreshing
 * whenever it gets past the wallet check.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class PulsexFarmPageViewModel : BasePageViewModel
{
    [ObservableProperty]
    public PulsexFarmInfo? _pulsexFarmInfo;
    [ObservableProperty]
    public List<PulsexFarm>? _farmCoins;
    [ObservableProperty]
    public decimal _totalFarmRewardsValue;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FarmZeroValuesAreNotVisible))]
    public bool _farmZeroValuesAreVisible;

    public bool FarmZeroValuesAreNotVisible
    {
        get { return !FarmZeroValuesAreVisible; }
    }

    public PulsexFarmPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
    }

    [RelayCommand]
    public async Task RefreshData()
    {
        // Returns without loading while a load is marked busy.
        if (IsBusy)
        {
            return;
        }
        try
        {
            await DoGetData();
        }
        catch (Exception) { }
        finally
        {
            IsRefreshing = false;
        }
    }

    [RelayCommand]
    public async Task GetData() => await DoGetData();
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

            // The request carries both the selected wallet address and the main wallet address.
            PulsexFarmInfo = await _dataService.GetPulsexFarmInfoAsync(CurrentWallet.Address, MainWallet.Address);
            // If the service returns null, this line throws, and the catch below turns that into
            // the error state.
            FarmCoins = PulsexFarmInfo.Farms;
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
            // The finally block does not run for the early return above, so a missing wallet
            // leaves the flags as they were.
            IsBusy = false;
            IsRefreshing = false;
        }
    }
}
