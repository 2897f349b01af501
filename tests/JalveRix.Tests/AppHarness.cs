using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using JalveRix.Repositories;
using Microsoft.AspNetCore.Builder;
using Microsoft.Maui;
using Microsoft.Maui.Hosting;
using PortfolioApi;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalveRix.Tests;

// Starts the app as the phone does (MauiProgram.CreateMauiApp, then the App), with wallets saved
// beforehand, against the portfolio API stand-in on a free loopback port serving the records the
// test writes. The console, where the MAUI stand-in prints toasts, prompts and the browser, is captured.
public sealed class AppHarness : IAsyncDisposable
{
	public const string WalletA = "0xA11CE00000000000000000000000000000000001";
	public const string WalletB = "0xB0B0000000000000000000000000000000000002";

	static readonly JsonSerializerOptions CamelCase = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

	readonly string _root = Directory.CreateTempSubdirectory("jalverix-").FullName;
	readonly StringWriter _console = new();
	readonly TextWriter _originalOut = Console.Out;
	WebApplication _api = null!;

	public MauiApp MauiApp { get; private set; } = null!;
	public App App { get; private set; } = null!;
	public string Output => _console.ToString();
	// The Wallet header of each request the API stand-in receives, in order.
	public ConcurrentQueue<string> WalletHeaders { get; } = new();

	public static async Task<AppHarness> Start(params string[] savedWallets)
	{
		var harness = new AppHarness();
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(harness._root, "home"));
		// The wallets are saved before the app starts, so they are already there when App is
		// created.
		var repository = new WalletRepository(FileAccessHelper.GetLocalFilePath("telravo-wallets.db3"));
		for (var i = 0; i < savedWallets.Length; i++)
			repository.AddWallet(savedWallets[i], $"Wallet {i + 1}");

		// Port 0 lets the system pick a free port; the real address is only known after
		// StartAsync.
		harness._api = PortfolioApiStandIn.Create(["--urls", "http://127.0.0.1:0", "--data", Path.Combine(harness._root, "data")]);
		// Records the Wallet header before the request reaches its route.
		harness._api.Use((context, next) =>
		{
			harness.WalletHeaders.Enqueue(context.Request.Headers["Wallet"].ToString());
			return next();
		});
		await harness._api.StartAsync();
		// Set before CreateMauiApp so that the app is created with it in the environment.
		Environment.SetEnvironmentVariable("PORTFOLIO_API_URL", harness._api.Urls.First());

		// Synchronized because toasts and prompts can be written from worker threads. Console
		// output and environment variables are process-wide, which is why tests do not run in
		// parallel.
		Console.SetOut(TextWriter.Synchronized(harness._console));
		harness.MauiApp = MauiProgram.CreateMauiApp();
		harness.App = (App)harness.MauiApp.Services.GetRequiredService<IApplication>();
		return harness;
	}

	public T Get<T>() where T : notnull => MauiApp.Services.GetRequiredService<T>();

	public List<Models.Wallet> SavedWallets() =>
		new WalletRepository(FileAccessHelper.GetLocalFilePath("telravo-wallets.db3")).GetAllWallets();

	public void Record(string wallet, string record, object value)
	{
		var folder = Directory.CreateDirectory(Path.Combine(_root, "data", wallet)).FullName;
		File.WriteAllText(Path.Combine(folder, record + ".json"), JsonSerializer.Serialize(value, CamelCase));
	}

	// What the person types into the next prompts, one line each; the end of input cancels.
	public static void Type(params string[] lines) => Console.SetIn(new StringReader(string.Join("\n", lines)));

	// As on the phone's UI thread, an exception escaping an async void handler ends the app: xunit's
	// own synchronization context would swallow it.
	public static void Invoke(object target, string handler, params object?[] args)
	{
		SynchronizationContext.SetSynchronizationContext(null);
		// Private handlers are found as well. An exception thrown before the handler's first await
		// arrives wrapped in TargetInvocationException.
		target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(target, args);
	}

	public static T Field<T>(object target, string name) =>
		(T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(target)!;

	public static async Task WaitFor(Func<bool> condition)
	{
		// Polls every 20 ms and fails after 10 seconds.
		for (var waited = 0; !condition(); waited += 20)
		{
			Assert.True(waited < 10000, "timed out");
			await Task.Delay(20);
		}
	}

	public async ValueTask DisposeAsync()
	{
		Console.SetOut(_originalOut);
		// Drops any lines a test typed but left unread, so they cannot answer a later prompt.
		Console.SetIn(new StringReader(""));
		await _api.DisposeAsync();
		Directory.Delete(_root, true);
	}
}
