/*
 * Loads the wallet list through the injected service when the app is built, logs the count, then
 * sets the shell as the main page.
 */
using JalveRix.Services;

namespace JalveRix;

public partial class App : Application
{
	public Models.Wallet CurrentWallet { get; set; }
	public List<Models.Wallet> AllWallets { get; set; }
	public bool IsWalletListCleared { get; set; } = false;

	public App(WalletService walletService)
	{
		InitializeComponent();
		Console.WriteLine($"Attempting to Get Wallets");
		// Runs before MainPage is set, so the wallet list is filled before the shell is created.
		AllWallets = walletService.GetWallets();
		Console.WriteLine($"Got  Wallets {AllWallets.Count}");
		MainPage = new AppShell();
	}
}
