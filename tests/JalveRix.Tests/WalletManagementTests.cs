using JalveRix.Models;
using JalveRix.ViewModels;
using static JalveRix.Tests.AppHarness;

namespace JalveRix.Tests;

public class WalletManagementTests
{
	[Fact]
	public async Task AddWallet_StoresIt_MakesItCurrent_AndThePickerFollows()
	{
		await using var harness = await Start(WalletA);
		var page = harness.Get<ScmPage>();
		var viewModel = harness.Get<ScmPageViewModel>();

		// The surrounding spaces must be trimmed before saving, or the stored address would not
		// match.
		Type(" 0xC0FFEE0000000000000000000000000000000003 ", "Savings");
		Invoke(page, "ButtonAddWallet_Clicked", null, EventArgs.Empty);

		Assert.Equal([WalletA, "0xC0FFEE0000000000000000000000000000000003"], harness.SavedWallets().Select(w => w.Address));
		Assert.Equal("Savings", harness.App.CurrentWallet.FriendlyName);
		Assert.Equal(2, viewModel.Wallets.Count);
		// Index 1 is the new wallet, appended after WalletA.
		Assert.Equal(1, Field<Picker>(page, "pckWallet").SelectedIndex);
	}

	/// <summary>
	/// Typed values feed the prompts in order, address then name; a missing value stands for a
	/// cancelled prompt.
	/// </summary>
	[Theory]
	[InlineData(true, "Wallet address can't be empty", "", "No address")]
	[InlineData(false, "Wallet address can't be empty", "", "No address")]
	[InlineData(true, "This wallet already exists", WalletA, "Again")]
	[InlineData(true, "Wallet not added")]
	[InlineData(true, "Wallet not added", "0xC0FFEE0000000000000000000000000000000003")]
	public async Task AddWallet_RefusesEmptyDuplicateOrCancelled(bool walletSaved, string message, params string[] typed)
	{
		string[] saved = walletSaved ? [WalletA] : [];
		await using var harness = await Start(saved);
		var page = harness.Get<ScmPage>();

		Type(typed);
		Invoke(page, "ButtonAddWallet_Clicked", null, EventArgs.Empty);

		Assert.Contains($"[toast] {message}", harness.Output);
		// Every refusal must leave the stored wallets as they started.
		Assert.Equal(saved, harness.SavedWallets().Select(w => w.Address));
	}

	[Fact]
	public async Task PickingWallet_LoadsItsPulsexFarms_AndTheNextPageSelectsIt()
	{
		await using var harness = await Start(WalletA, WalletB);
		harness.Record(WalletB, "pulsex", new PulsexFarmInfo
		{
			Farms = [new() { FarmName = "PLSX-DAI", IncentiveDollarValue = 1.25m }, new() { FarmName = "INC-WPLS", IncentiveDollarValue = 2.5m }]
		});
		harness.Get<PulsexFarmPage>();
		var viewModel = harness.Get<PulsexFarmPageViewModel>();
		var notBusyShown = new List<bool>();
		// Records each IsNotBusy change, so the busy flag is shown set once and cleared once.
		viewModel.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(viewModel.IsNotBusy)) notBusyShown.Add(viewModel.IsNotBusy); };

		viewModel.CurrentWallet = harness.App.AllWallets[1];
		await WaitFor(() => viewModel.PulsexFarmInfo != null && !viewModel.IsBusy);
		Assert.Equal([false, true], notBusyShown);

		// 1.25 + 2.5 incentive dollars give 3.75 total rewards.
		Assert.Equal(3.75m, viewModel.PulsexFarmInfo!.TotalRewards);
		Assert.Equal(["PLSX-DAI", "INC-WPLS"], viewModel.FarmCoins!.Select(f => f.FarmName));
		Assert.Equal(WalletB, harness.App.CurrentWallet.Address);

		// A page created after the pick must select the wallet that is now current.
		var nextPage = harness.Get<NftPage>();
		nextPage.SendAppearing();
		Assert.Equal(1, Field<Picker>(nextPage, "pckWallet").SelectedIndex);

		// Clearing the selection only toasts; picking again must still make WalletB current.
		viewModel.CurrentWallet = null;
		Assert.Contains("[toast] No wallet is selected", harness.Output);
		viewModel.CurrentWallet = harness.App.AllWallets[1];
		Assert.Equal(WalletB, harness.App.CurrentWallet?.Address);
	}

	[Fact]
	public async Task Settings_ListsWallets_DeletesOne_ClearsAll_AndOtherPagesFollow()
	{
		await using var harness = await Start(WalletA, WalletB);
		var settings = harness.Get<SettingsPage>();
		var viewModel = harness.Get<SettingsPageViewModel>();
		var walletPage = harness.Get<WalletInfoPage>();
		var walletPageModel = harness.Get<WalletInfoViewModel>();

		settings.SendAppearing();
		Assert.Equal([WalletA, WalletB], viewModel.MyAppSettings!.AllWallets.Select(w => w.Address));
		Assert.Equal("App Version 1.0", viewModel.MyAppSettings.AppVersion);
		walletPage.SendAppearing();
		walletPageModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => !walletPageModel.IsBusy);

		// The button's ClassId names the wallet to delete. WalletA is current here, so WalletB
		// must take over.
		Invoke(settings, "DeleteWallet_Clicked", new Button { ClassId = WalletA }, EventArgs.Empty);
		Assert.Equal([WalletB], viewModel.MyAppSettings.AllWallets.Select(w => w.Address));
		Assert.Equal(WalletB, harness.App.CurrentWallet.Address);
		walletPage.SendAppearing();
		Assert.Equal([WalletB], walletPageModel.Wallets.Select(w => w.Address));
		walletPageModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => !walletPageModel.IsBusy);
		// AllWallets[0] is now WalletB, so the second load asks for it after the earlier WalletA
		// load.
		Assert.Equal([WalletA, WalletB], harness.WalletHeaders);

		Invoke(settings, "ClearWallets_Clicked", new Button(), EventArgs.Empty);
		Assert.Empty(harness.SavedWallets());
		Assert.Null(harness.App.CurrentWallet);
		walletPage.SendAppearing();
		Assert.Empty(walletPageModel.Wallets);
	}
}
