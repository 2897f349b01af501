/*
 * Checks the shared navigation controls: the shell's logo handler opens the site in the browser,
 * each page's menu button opens the flyout in Flyout mode, and the dapp button builds its link
 * from its Project value.
 */
using JalveRix.UserControls;
using Microsoft.Maui;
using static JalveRix.Tests.AppHarness;

namespace JalveRix.Tests;

public class FlyoutTests
{
	[Fact]
	public async Task HeaderLogoOpensTheSite_MenuButtonOpensTheFlyout_MetaMaskButtonOpensTheDapp()
	{
		await using var harness = await Start(WalletA);
		var shell = Assert.IsType<AppShell>(harness.App.MainPage);

		Invoke(shell, "ImageButton_Clicked", null, EventArgs.Empty);
		Assert.Contains("[browser] https://wallet-studio.example/", harness.Output);

		Invoke(harness.Get<ScmPage>(), "MenuButton_Clicked", null, EventArgs.Empty);
		Assert.True(shell.FlyoutIsPresented);
		Assert.Equal(FlyoutBehavior.Flyout, shell.FlyoutBehavior);
		// Closing the flyout first means the second page's button has to open it on its own.
		shell.FlyoutIsPresented = false;
		Invoke(harness.Get<PulsexFarmPage>(), "MenuButton_Clicked", null, EventArgs.Empty);
		Assert.True(shell.FlyoutIsPresented);

		Invoke(new MetaMaskButton { Project = "pulsex.example/#/farms" }, "MmButton_Clicked", null, EventArgs.Empty);
		Assert.Contains("[browser] https://metamask.app.link/dapp/pulsex.example/#/farms", harness.Output);
	}
}
