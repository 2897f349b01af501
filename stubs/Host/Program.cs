// Stand-in for the phone: starts the app as MAUI's Android start does (MauiProgram.CreateMauiApp,
// the IApplication, its MainPage), opens the first flyout page (ScmPage) from the services as
// Shell does, sends it Loaded and Appearing, and runs until standard input ends. Toasts, prompts,
// the browser and notifications appear on the console (the MAUI stand-in in stubs/Maui).
using JalveRix;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;

var mauiApp = MauiProgram.CreateMauiApp();
var app = (App)mauiApp.Services.GetRequiredService<IApplication>();
foreach (var wallet in app.AllWallets)
	Console.WriteLine($"Wallet: {wallet.DisplayName}");
Console.WriteLine($"{app.MainPage?.GetType().Name} opens ScmPage");

var page = mauiApp.Services.GetRequiredService<ScmPage>();
page.SendLoaded();
page.SendAppearing();

while (Console.In.ReadLine() is not null)
{
}
