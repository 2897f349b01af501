/*
 * Loads farm info for the selected wallet and exposes both the whole record and its farm list for
 * binding. RefreshData and GetData both await DoGetData. RefreshData first returns early while
 * busy, then swallows any exception and clears the refreshing flag. DoGetData sets an error
 * message and flag when no wallet address is selected or when the service call fails.
 */
using JalveRix.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class PDripFarmPageViewModel : BasePageViewModel
{
    #region Fields and Properties
    [ObservableProperty] public PDripFarmInfo _pDripFarmInfoItem;

    [ObservableProperty] public List<PDripFarm> _farmCoins;

    [ObservableProperty] public decimal _totalFarmRewardsValue;

    /// <summary>
    /// Changing this flag also raises a change notification for FarmZeroValuesAreNotVisible, which
    /// is computed from it, so views bound to either side stay in step.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(FarmZeroValuesAreNotVisible))]
    [ObservableProperty] public bool _farmZeroValuesAreVisible;

    public bool FarmZeroValuesAreNotVisible => !FarmZeroValuesAreVisible;

    #endregion

    #region ctor
    public PDripFarmPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
    }
    #endregion

    #region RelayCommands
    [RelayCommand]
    public async Task RefreshData()
    {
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

    [RelayCommand]
    public async Task GetData()
    {
        await DoGetData();
    }
    #endregion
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
            //Get Data from the API

            PDripFarmInfoItem = await _dataService.GetPDripFarmInfoAsync(CurrentWallet.Address,MainWallet.Address);

            // Farms is read from the record just assigned, so the list and the record come from
            // the same response.
            FarmCoins = PDripFarmInfoItem.Farms;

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
