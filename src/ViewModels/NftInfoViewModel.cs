/*
 * Fetches the NFT list for the selected wallet, numbers its items and exposes the list for
 * binding. GetData starts the load on a thread-pool task without awaiting it. RefreshData awaits
 * the load, skips the call while busy, and discards any exception before clearing the refreshing
 * flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class NftInfoViewModel : BasePageViewModel
{
    [ObservableProperty] public List<SimpleNft> _nftItems;


    public NftInfoViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
    }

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
    public void GetData()
    {
        Task.Run(async () => await DoGetData());
    }

    protected override async Task<bool> DoGetData()
    {
        //If there is no wallet Selected, return false
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            // Returning before the try block means the busy and refreshing flags are left as they
            // were.
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }

        try
        {
            var nftItems = await _dataService.GetNftInfoAsync(CurrentWallet.Address, MainWallet.Address);
            // Items are numbered by position from zero, so a list of three gets 0, 1 and 2. The
            // numbering happens before the list is assigned, so bound views receive items that are
            // already numbered.
            var i = 0;
            foreach (var item in nftItems)
            {
                item.ItemNumber = i++;
            }

            NftItems = nftItems;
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
