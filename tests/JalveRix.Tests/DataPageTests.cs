/*
 * Drives each data page through its view model and its code-behind handlers against JSON records
 * the harness writes for the local API server. A test starts the app with saved wallets, writes
 * the records a page reads, then sets CurrentWallet or appears the page to start loading. Because
 * loading runs in the background, WaitFor polls view model state until it arrives and IsBusy is
 * false. Private handlers are called by reflection, and toasts, prompts and opened links are read
 * back from the captured console.
 */
using JalveRix.Models;
using JalveRix.UserControls;
using JalveRix.ViewModels;
using Plugin.LocalNotification;
using static JalveRix.Tests.AppHarness;
using PDripFaucet = JalveRix.Models.PDripFaucet;

namespace JalveRix.Tests;

public class DataPageTests
{
	[Fact]
	public async Task PolygonLand_LicenceRefusalShowsTheNftPrompt_AndPastTimersCannotBeSet()
	{
		await using var harness = await Start(WalletA);
		var page = harness.Get<ScmPage>();
		var viewModel = harness.Get<ScmPageViewModel>();

		// No SCM record is written, and the server refuses that route for every wallet, so
		// selecting the wallet ends with the licence prompt showing.
		viewModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => viewModel.IsUnlicensedWallet);
		Invoke(page, "CancelNftButton_Clicked", null, EventArgs.Empty);
		Assert.False(viewModel.IsUnlicensedWallet);

		// A refresh asks again, gets the same refusal, and shows the prompt once more after Cancel
		// hid it.
		await viewModel.RefreshDataCommand.ExecuteAsync(null);
		Assert.True(viewModel.IsUnlicensedWallet);
		// OK hides the prompt and opens the purchase link, which shows up as a browser line in the
		// output.
		Invoke(page, "OkNftButton_Clicked", null, EventArgs.Empty);
		Assert.False(viewModel.IsUnlicensedWallet);
		Assert.Contains("[browser] https://metamask.app.link/dapp/opensea.io/assets/matic/", harness.Output);

		// With no timer data the next event time has already passed, which the formatter shows as
		// Now.
		await WaitFor(() => viewModel.MaxTime == "Now");
		// A tap on a past time only toasts and leaves the timer unset.
		Invoke(page, "TapGestureRecognizer_Tapped", new Label(), new TappedEventArgs(null));
		Assert.Contains("[toast] Time has already completed", harness.Output);
		Assert.False(viewModel.EventTimerIsSet);
	}

	[Fact]
	public async Task PulseDrip_ShowsFaucetNodesAndTeam_AndTheFaucetTimerSetsThenCancels()
	{
		await using var harness = await Start(WalletA);
		// Node 7 was claimed just now and node 8 has no claim time, which gives the faucet
		// countdown a known starting point.
		harness.Record(WalletA, "pdrip", new PDripInfo
		{
			Faucet = new PDripFaucet
			{
				Nodes = [new() { Id = 7, DailyPayout = 2.5m, ClaimTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() }, new() { Id = 8, DailyPayout = 1.5m }]
			},
			Team = new PDripTeam { TeamMembers = [WalletB] },
		});
		harness.Record(WalletA, "pdrip-team", new PDripTeamInfo { Members = [new() { Address = WalletB, Nodes = [] }] });
		var page = harness.Get<PDripPage>();
		var viewModel = harness.Get<PDripPageViewModel>();

		page.SendAppearing();
		viewModel.CurrentWallet = viewModel.Wallets[0];
		await WaitFor(() => viewModel.PDripUserInfo != null && !viewModel.IsBusy);
		Assert.True(viewModel.FaucetsVisible);
		Assert.True(viewModel.TeamsVisible);
		// DailyReturns is the sum of the node payouts: 2.5 + 1.5 = 4.
		Assert.Equal(4m, viewModel.PDripUserInfo!.Faucet.DailyReturns);
		// The faucet list's item template must build the faucet user control, which is named in
		// full because PDripFaucet here refers to the model.
		Assert.IsType<JalveRix.UserControls.PDripFaucet>(BindableLayout.GetItemTemplate(Field<VerticalStackLayout>(page, "faucetNodes"))!.CreateContent());
		// Since the claim was just now, the countdown to the next one is a few seconds under a
		// day, so it reads 23h 59m.
		await WaitFor(() => viewModel.FaucetTimeString?.StartsWith("23h 59m") == true);

		// Team members come from the separate pdrip-team record.
		await viewModel.GetTeamDataCommand.ExecuteAsync(null);
		Assert.Equal([WalletB], viewModel.PDripTeamInfo.Members.Select(m => m.Address));
		Assert.True(viewModel.TeamsInfoVisible);

		// The first tap schedules a notification with id 18 in the pending list and toasts its
		// delay.
		Invoke(page, "FaucetTapGestureRecognizer_Tapped", page, new TappedEventArgs(null));
		Assert.True(viewModel.FaucetTimerIsSet);
		Assert.Contains("[toast] Timer set for 23 hours", harness.Output);
		Assert.Contains(await LocalNotificationCenter.Current.GetPendingNotificationList(), n => n.NotificationId == 18);

		// The same handler toggles, so a second tap cancels it and empties the pending list.
		Invoke(page, "FaucetTapGestureRecognizer_Tapped", page, new TappedEventArgs(null));
		Assert.False(viewModel.FaucetTimerIsSet);
		Assert.Contains("[toast] Timer has been cancelled", harness.Output);
		Assert.Empty(await LocalNotificationCenter.Current.GetPendingNotificationList());
	}

	// A phone whose list of pending notifications can't be read.
	sealed class UnreadableNotifications : INotificationService
	{
		public Task<bool> AreNotificationsEnabled() => Task.FromResult(false);
		public Task<bool> RequestNotificationPermission() => Task.FromResult(false);
		/// <summary>
		/// Only reading the pending list fails, which is the failure the next test needs; the other
		/// members report a phone without notification rights.
		/// </summary>
		public Task<IList<NotificationRequest>> GetPendingNotificationList() => throw new InvalidOperationException("no notification access");
		public Task<bool> Show(NotificationRequest request) => Task.FromResult(false);
		public bool Cancel(params int[] notificationIdList) => false;
	}

	[Fact]
	public async Task PolygonLandAndPulseDrip_ReportTheRetrievalProblem_WhenTheNotificationListCannotBeRead()
	{
		await using var harness = await Start(WalletA);
		// An empty but valid record lets the data load, so any error can only come from the
		// notification list.
		harness.Record(WalletA, "pdrip", new PDripInfo { Faucet = new PDripFaucet { Nodes = [] }, Team = new PDripTeam { TeamMembers = [] } });
		harness.Get<ScmPage>();
		harness.Get<PDripPage>();
		var scm = harness.Get<ScmPageViewModel>();
		var pDrip = harness.Get<PDripPageViewModel>();
		var phone = LocalNotificationCenter.Current;
		// Current is static and shared by the whole test process, so it is put back in finally
		// even if a wait times out; the harness turns off parallel tests, so no other test sees
		// the replacement.
		LocalNotificationCenter.Current = new UnreadableNotifications();
		try
		{
			scm.CurrentWallet = harness.App.AllWallets[0];
			await WaitFor(() => scm.LastError != null && !scm.IsBusy);
			pDrip.CurrentWallet = harness.App.AllWallets[0];
			await WaitFor(() => pDrip.LastError != null && !pDrip.IsBusy);
		}
		finally
		{
			LocalNotificationCenter.Current = phone;
		}

		// Neither view model shows the exception text, only this general message.
		Assert.Equal("There was a problem retrieving the data", scm.LastError);
		Assert.Equal("There was a problem retrieving the data", pDrip.LastError);
	}

	[Fact]
	public async Task PDripFarms_ShowRewardsAndTvl_AndPullToRefreshReloads()
	{
		await using var harness = await Start(WalletA);
		// Totals add over the farms: rewards 0.5 + 0.25 = 0.75 and value locked 100 + 20 = 120.
		harness.Record(WalletA, "pfarm", new PDripFarmInfo
		{
			Farms = [new() { FarmName = "PDRIP-WPLS", H2ODollarValue = 0.5m, LpDollarValue = 100m }, new() { H2ODollarValue = 0.25m, LpDollarValue = 20m }]
		});
		var page = harness.Get<PDripFarmPage>();
		var viewModel = harness.Get<PDripFarmPageViewModel>();

		page.SendAppearing();
		viewModel.CurrentWallet = viewModel.Wallets[0];
		await WaitFor(() => viewModel.PDripFarmInfoItem != null && !viewModel.IsBusy);
		Assert.Equal(0.75m, viewModel.PDripFarmInfoItem!.TotalRewards);
		Assert.Equal(120m, viewModel.PDripFarmInfoItem.TotalValueLocked);
		Assert.Equal(2, viewModel.FarmCoins.Count);

		// The record is rewritten before the refresh, so the new total of 2 proves the data was
		// fetched again rather than kept.
		harness.Record(WalletA, "pfarm", new PDripFarmInfo { Farms = [new() { H2ODollarValue = 2m, LpDollarValue = 10m }] });
		// This sets the pull-to-refresh flag by hand, and the refresh must clear it when it
		// finishes.
		viewModel.IsRefreshing = true;
		await viewModel.RefreshDataCommand.ExecuteAsync(null);
		Assert.Equal(2m, viewModel.PDripFarmInfoItem.TotalRewards);
		Assert.False(viewModel.IsRefreshing);
	}

	[Fact]
	public async Task ElephantMoney_ShowsVaultStampedeAndUnlimitedNfts()
	{
		await using var harness = await Start(WalletA);
		harness.Record(WalletA, "elephant", new ElephantInfo
		{
			FuturesVault = new() { IsUser = true, Deposits = 1000m },
			StampedeInfo = new() { Balance = 320m },
			UnlmitedInfo = new() { TotalRewards = 20m, ElephantNfts = [new() { id = "18", image = "https://images.example/18.png" }] },
		});
		var page = harness.Get<ElephantPage>();
		var viewModel = harness.Get<ElephantPageViewModel>();

		viewModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => viewModel.ElephantPageInfo != null && !viewModel.IsBusy);

		Assert.Equal(1000m, viewModel.ElephantPageInfo!.FuturesVault.Deposits);
		Assert.Equal(320m, viewModel.ElephantPageInfo.StampedeInfo.Balance);
		Assert.Equal(["18"], viewModel.ElephantPageInfo.UnlmitedInfo.ElephantNfts.Select(n => n.id));
		// Each entry in the NFT strip is built from a Grid item template.
		Assert.IsType<Grid>(BindableLayout.GetItemTemplate(Field<HorizontalStackLayout>(page, "elephantNfts"))!.CreateContent());
	}

	[Fact]
	public async Task Wallet_ShowsTop30Balances_ViewAll_Watcher_SwapLink_TokenAddress_AndMinimumToggle()
	{
		await using var harness = await Start(WalletA);
		// Thirty-five balances worth 1 to 35 dollars, each keyed by network and address.
		var balances = Enumerable.Range(1, 35).Select(i => new BalanceItem
		{
			Key = $"pulsechain:0x{i:x40}", Address = $"0x{i:x40}", Network = "pulsechain", Name = $"Token {i}", BalanceUSD = i
		}).ToArray();
		harness.Record(WalletA, "wallet-v2", new PridaViaWallet { Balances = balances });
		harness.Record(WalletB, "wallet-v2", new PridaViaWallet { Balances = [new() { Key = "ethereum:0xdai", Name = "Dai", BalanceUSD = 5 }] });
		var page = harness.Get<WalletInfoPage>();
		var viewModel = harness.Get<WalletInfoViewModel>();

		viewModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => viewModel.WalletInfo != null && !viewModel.IsBusy);
		// Only the top 30 by value are shown, highest first (35 down to 6), but the total counts
		// all 35: 1 + 2 + ... + 35 = 630.
		Assert.Equal(Enumerable.Range(6, 30).Reverse().Select(i => (float)i), viewModel.BalancesOverMinimum.Select(b => b.BalanceUSD));
		Assert.True(viewModel.HasMoreBalances);
		Assert.Equal(630f, viewModel.TotalWalletValue);
		// The chain image address is the network name followed by chain.png.
		Assert.Equal("https://tokens.example/token_images/pulsechainchain.png", viewModel.BalancesOverMinimum[0].ChainImageAddress);

		Invoke(page, "ViewAll_Clicked", null, EventArgs.Empty);
		await WaitFor(() => viewModel.BalancesOverMinimum.Count == 35 && !viewModel.IsBusy);
		Assert.False(viewModel.HasMoreBalances);

		// The button's ClassId is the balance key; the swap link is built from that balance's
		// network and address.
		Invoke(page, "ImageButton_Clicked", new ImageButton { ClassId = balances[0].Key }, EventArgs.Empty);
		Assert.Contains($"[browser] https://metamask.app.link/dapp/app.portals.fi/#/swap?chain=pulsechain&inputCurrency={balances[0].Address}", harness.Output);
		// Queues one empty line to answer the token address prompt that the next handler opens.
		Type("");
		Invoke(page, "Button_Clicked", new Button { ClassId = balances[1].Key }, EventArgs.Empty);
		Assert.Contains($"[prompt] Token Address: {balances[1].Address}", harness.Output);

		// The minimum toggle flips two flags that are always opposite, one for each of the page's
		// two states.
		Invoke(page, "MinimumButtonClicked", null, EventArgs.Empty);
		Assert.True(viewModel.IsShowingUnderMinimum);
		Assert.False(viewModel.IsNotShowingUnderMinimum);

		// The watcher loads another address's balances (one, worth 5) but leaves the app's current
		// wallet as it was.
		viewModel.WalletWatcherAddress = WalletB;
		Invoke(page, "WalletWatcherButtonClicked", null, EventArgs.Empty);
		await WaitFor(() => viewModel.BalancesOverMinimum.Count == 1 && !viewModel.IsBusy);
		Assert.Equal(5f, viewModel.TotalWalletValue);
		Assert.Equal(WalletA, harness.App.CurrentWallet.Address);
	}

	[Fact]
	public async Task Nfts_AreNumbered_TapEnlargesOne_AndTapClosesIt()
	{
		await using var harness = await Start(WalletA);
		harness.Record(WalletA, "nfts", new[] { "a", "b", "c" }.Select(n => new SimpleNft { Name = n, ImageAddress = $"https://images.example/{n}.png" }));
		var page = harness.Get<NftPage>();
		var viewModel = harness.Get<NftInfoViewModel>();

		page.SendAppearing();
		viewModel.CurrentWallet = viewModel.Wallets[0];
		await WaitFor(() => viewModel.NftItems != null && !viewModel.IsBusy);
		// Items are numbered from 0 in the order the server returns them.
		Assert.Equal([0, 1, 2], viewModel.NftItems!.Select(n => n.ItemNumber));

		var large = Field<ImageButton>(page, "BtnNftLarge");
		// ClassId 1 picks the second item, so the enlarged button shows image b at normal scale.
		Invoke(page, "NftClicked", new ImageButton { ClassId = "1" }, EventArgs.Empty);
		Assert.True(large.IsVisible);
		Assert.Equal(new Uri("https://images.example/b.png"), Assert.IsType<UriImageSource>(large.Source).Uri);
		Assert.Equal(1, large.Scale);

		Invoke(page, "NftLargeClicked", large, EventArgs.Empty);
		Assert.False(large.IsVisible);
	}

	[Fact]
	public async Task CoinTracker_ShowsTheWalletsCoinPrices()
	{
		await using var harness = await Start(WalletA);
		harness.Record(WalletA, "cointracker", new CoinPriceInfo { Coins = [new() { Name = "pDrip", Price = 0.05m }] });
		harness.Get<CoinTrackerPage>();
		var viewModel = harness.Get<CoinTrackerViewModel>();

		viewModel.CurrentWallet = harness.App.AllWallets[0];
		await WaitFor(() => viewModel.CoinTrackerInfo != null && !viewModel.IsBusy);

		Assert.Equal(0.05m, Assert.Single(viewModel.CoinTrackerInfo!.Coins).Price);
	}

	[Fact]
	public async Task ErrorToasts_NoWalletSelected_AndAWalletTheServerDoesNotKnow()
	{
		await using var harness = await Start(WalletA);
		var page = harness.Get<WalletInfoPage>();
		var viewModel = harness.Get<WalletInfoViewModel>();

		// Without a current wallet the refresh only toasts and does not call the server.
		await viewModel.RefreshDataCommand.ExecuteAsync(null);
		Assert.Contains("[toast] No wallet is Selected", harness.Output);

		viewModel.CurrentWallet = harness.App.AllWallets[0];
		// No wallet-v2 record exists for this wallet, so the server answers 404 and the page shows
		// the general retrieval error.
		await WaitFor(() => harness.Output.Contains("[toast] There was a problem retrieving the data"));
	}
}
