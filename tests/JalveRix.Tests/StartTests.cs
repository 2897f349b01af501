/*
 * Starting with two saved wallets, checks that the app lists them in saved order, uses AppShell as
 * its main page, is Application.Current, and that the services can build each page type.
 */
using static JalveRix.Tests.AppHarness;

namespace JalveRix.Tests;

public class StartTests
{
	[Fact]
	public async Task CreateMauiApp_GivesTheAppWithSavedWallets_AppShell_AndEveryPage()
	{
		await using var harness = await Start(WalletA, WalletB);

		Assert.Equal([WalletA, WalletB], harness.App.AllWallets.Select(w => w.Address));
		Assert.IsType<AppShell>(harness.App.MainPage);
		Assert.Same(harness.App, Application.Current);
		foreach (var page in new[] { typeof(ScmPage), typeof(PDripPage), typeof(PDripFarmPage), typeof(PulsexFarmPage),
			typeof(ElephantPage), typeof(WalletInfoPage), typeof(NftPage), typeof(SettingsPage), typeof(CoinTrackerPage) })
			Assert.IsType(page, harness.MauiApp.Services.GetRequiredService(page));
	}
}
