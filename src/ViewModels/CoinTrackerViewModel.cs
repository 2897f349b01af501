/*
 * Fetches coin price info for the selected and main wallet addresses into a bindable property;
 * GetData starts the fetch in the background and RefreshData awaits it, both through DoGetData.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class CoinTrackerViewModel : BasePageViewModel
{
	[ObservableProperty]
	public CoinPriceInfo _coinTrackerInfo;


	public CoinTrackerViewModel(WalletService walletService, IRestDataService dataService) : base(walletService, dataService)
	{

	}

	[RelayCommand]
	public void GetData()
	{
		// The task is not awaited, so GetData returns before CoinTrackerInfo is set.
		Task.Run(async () => {
			return await DoGetData();
		});
	}

	[RelayCommand]
	public async Task RefreshData()
	{
		// If a load is already in progress, the refresh does nothing.
		if (IsBusy)
		{
			return;
		}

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
		// This early return leaves IsBusy and IsRefreshing unchanged.
		if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
		{
			LastError = "No wallet is Selected";
			IsInErrorState = true;
			return false;
		}

		try
		{
			CoinTrackerInfo = await _dataService.GetCoinTrackerInfoAsync(CurrentWallet.Address, MainWallet.Address);
		}
		catch (Exception)
		{
			LastError = "There was a problem retrieving the data";
			IsInErrorState = true;
		}
		finally
		{
			IsBusy = false;
			IsRefreshing = false;
		}

		// This is also reached when the fetch threw, so failure shows only through IsInErrorState
		// and LastError.
		return true;
	}
}
