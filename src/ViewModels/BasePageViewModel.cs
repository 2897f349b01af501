/*
 * Shares one wallet list across pages: GetWallets fills the App's AllWallets from WalletService,
 * and each page keeps its own Wallets copy, refreshed by LoadWalletsFromGlobal or
 * PopulateWalletsIfChanges. Generated property-change hooks drive the flow: setting IsStarting or
 * WalletListCleared to true reloads, setting NewWallet validates and adds, and setting
 * CurrentWallet stores it globally and calls the overridable DoGetData. Failures set LastError and
 * IsInErrorState and clear AllowUpdatePickerSource instead of throwing. A static flag shared by
 * every instance keeps the CurrentWallet hook idle until wallets have loaded.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using JalveRix.Models;
using JalveRix.Services;
using System;
using JalveRix.Services.DataServices;
using System.Linq;
using Microsoft.Maui.Controls;

namespace JalveRix.ViewModels;

public partial class BasePageViewModel : BaseViewModel
{
	[ObservableProperty]
	string title;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsNotBusy))]
	bool isBusy;

	/// <summary>
	/// Hides the base IsNotBusy so it reads this class's own isBusy field, which the attribute
	/// above notifies on.
	/// </summary>
	public new bool IsNotBusy => !IsBusy;

	[ObservableProperty]
	bool isRefreshing;

	public bool BlockedMetamask => !AllowMetamask;

	//this class is called for all view models inheriting from it 
	public ObservableCollection<Wallet> Wallets { get; } = new ObservableCollection<Wallet>();

	[ObservableProperty]
	public int currentWalletIndex = -1;

	[ObservableProperty]
	public Wallet currentWallet;
	
	[ObservableProperty]
	public Wallet _mainWallet;


	[ObservableProperty]
	public bool _walletListCleared;

	[NotifyPropertyChangedFor(nameof(BlockedMetamask))]
	[ObservableProperty]
	public bool _allowMetamask = true;
	public bool AllowUpdatePickerSource { get; set; } = true;
	[ObservableProperty]
	public Wallet newWallet;

	[ObservableProperty]
	public bool isStarting;

	[ObservableProperty]
	public string lastError;

	[ObservableProperty]
	public bool isInErrorState = false;

	[ObservableProperty]
	public bool isInvalidWallet = false;

	/// <summary>
	/// Static, so one load in any page enables the CurrentWallet hook in all pages.
	/// </summary>
	private static bool _isWalletServiceLoaded = false;
	protected readonly WalletService _walletService;
	protected readonly IRestDataService _dataService;

	public BasePageViewModel(WalletService walletService, IRestDataService dataService)
	{
		_walletService = walletService;
		_dataService = dataService;
	}



	[RelayCommand]
	public void GetWallets(bool isAdding = false)
	{
		// Re-entry guard, which also skips loading while a CurrentWallet data fetch holds IsBusy.
		if (IsBusy)
		{
			return;
		}

		try
		{
			IsBusy = true;
			((App)Application.Current).AllWallets = _walletService.GetWallets();
			_isWalletServiceLoaded = true;
			if (((App)Application.Current).AllWallets.Count > 0)
			{
				// When adding, neither the default selection nor the empty-list error applies.
				if (!isAdding && ((App)Application.Current).CurrentWallet == null)
					((App)Application.Current).CurrentWallet = ((App)Application.Current).AllWallets[0];
			}
			else
			{
				if (!isAdding)
				{
					LastError = "No Wallets have been added yet";
					AllowUpdatePickerSource = false;
					IsInErrorState = true;
				}
			}
		}
		catch (Exception ex)
		{
			// Exceptions are only logged, and the finally block still runs.
			Console.WriteLine(ex.Message);
		}
		finally
		{
			// MainWallet always follows the first global wallet, not CurrentWallet.
			MainWallet = (((App)Application.Current).AllWallets.Count > 0) ? ((App)Application.Current).AllWallets[0] : null;
			IsBusy = false;
		}
	}

	/// <summary>
	/// Load Wallets from Application Global list Object
	/// we maintain our own copy of wallet list for pages to use 
	/// when it starts, this will not be updated when new wallet is added in another page, only when current page is reloaded
	/// </summary>
	public void LoadWalletsFromGlobal()
	{
		Wallets.Clear();
		foreach (var wallet in ((App)Application.Current).AllWallets)
		{
			Wallets.Add(wallet);
		}

		MainWallet = (Wallets.Count > 0) ? Wallets[0] : null;
	}

	private bool DoValidation(Wallet wallet)
	{
		bool hasError = false;
		// Both checks run, and true means invalid; a null wallet fails only this one.
		if (wallet == null || string.IsNullOrEmpty(wallet.Address))
		{
			hasError = true;
			AllowUpdatePickerSource = false;
			LastError = "Wallet address can't be empty";
			IsInErrorState = true;
		}

		// Duplicates are matched on Address with exact string equality.
		if (wallet != null && ((App)Application.Current).AllWallets.Any(w => w.Address == wallet.Address))
		{
			hasError = true;
			AllowUpdatePickerSource = false;
			LastError = "This wallet already exists";
			IsInErrorState = true;
		}

		return hasError;
	}

	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
	protected virtual Task<bool> DoGetData()
	{
		// OnCurrentWalletChanged sets IsBusy before calling this, so the base version clears it at
		// once.
		IsBusy = false;
		return null;
	}


	public bool HasWalletsListChanged()
	{
		// Count check first; then every local address must exist globally. Local A,B against
		// global A,C gives true, while a mere reorder gives false.
		if (((App)Application.Current).AllWallets.Count != Wallets.Count)
		{
			return true;
		}

		foreach (var wallet in Wallets)
		{
			if (!((App)Application.Current).AllWallets.Any(x => x.Address == wallet.Address))
				return true;
		}

		return false;

	}
	public bool PopulateWalletsIfChanges()
	{
		if (!HasWalletsListChanged())
		{
			return false;
		}

		// Lowered during the rebuild so any CurrentWallet change raised meanwhile is ignored by
		// OnCurrentWalletChanged.
		_isWalletServiceLoaded = false;
		Wallets.Clear();
		foreach (var wallet in ((App)Application.Current).AllWallets)
		{
			Wallets.Add(wallet);
		}
		_isWalletServiceLoaded = true;
		// Unlike LoadWalletsFromGlobal, an empty list leaves MainWallet unchanged.
		if(Wallets.Count > 0)
		{
			MainWallet = Wallets[0];
		}

		return true;
	}

	public int GetSelectedWalletIndex()
	{
		// Needs a non-null global CurrentWallet; no match falls back to index 0.
		var address = ((App)Application.Current).CurrentWallet.Address;
		for(int index = 0; index < ((App)Application.Current).AllWallets.Count; index++)
		{
			if (((App)Application.Current).AllWallets[index].Address == address)
				return index;
		}
		return 0;
	}

	/// <summary>
	/// on observable property change with CurrentWallet property value change, GetData will be called
	/// </summary>
	partial void OnCurrentWalletChanged(Wallet value)
	{
		// While skipped, the property still changes but the global CurrentWallet does not.
		if (IsBusy || IsRefreshing || !_isWalletServiceLoaded)
		{
			return;
		}

		IsBusy = true;
		try
		{
			((App)Application.Current).CurrentWallet = value;
			// The returned task is discarded, so the fetch is not awaited here.
			if (value != null)
				_ = DoGetData();
			else
			{
				LastError = "No wallet is selected";
				IsInErrorState = true;
				IsBusy = false;
			}

		}
		catch (Exception)
		{
			LastError = "There was a problem retrieving data";
			IsInErrorState = true;
			IsBusy = false;
		}
	}

	partial void OnWalletListClearedChanged(bool value)
	{
		if (value)
		{
			GetWallets(false);
			// Reset so the next true triggers again; the false re-entry does nothing.
			WalletListCleared = false;
		}

	}

	partial void OnNewWalletChanged(Wallet value)
	{
		// Cleared first so only this attempt's errors show.
		IsInErrorState = false;
		bool isError = DoValidation(value);
		if (!isError)
		{
			// A null result is treated as a failed add.
			var newWallet = _walletService.AddWallet(value.Address, value.FriendlyName);
			if (newWallet == null)
			{
				AllowUpdatePickerSource = false;
				LastError = "Couldn't add wallet";
				IsInErrorState = true;
			}
			else
			{
				((App)Application.Current).AllWallets.Add(newWallet);
				((App)Application.Current).CurrentWallet = newWallet;
			}

			MainWallet = (((App)Application.Current).AllWallets.Count > 0) ? ((App)Application.Current).AllWallets[0] : null;
		}
	}


	partial void OnIsStartingChanged(bool value)
	{
		// Only a change to true loads wallets.
		if (value)
		{
			Console.WriteLine("Getting Wallets");
			GetWallets(false);
		}
	}
}
