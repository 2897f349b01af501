// Stand-in for the portfolio API server that RestDataService calls (the real one reads blockchains,
// which can't be reached here). It serves each route from a data folder, one JSON record per wallet
// and route (<data>/<wallet>/<record>.json), and 404 for a wallet it has no record of. The SCM route
// is the app's licence check (the NFT): it always refuses, and no record or setting changes that.
//   dotnet run --project stubs/PortfolioApi -- --urls http://127.0.0.1:5080 --data <folder>
namespace PortfolioApi;

public static class PortfolioApiStandIn
{
	public const string LicenceRefusal = "Invalid NFTHash for user";

	public static async Task Main(string[] args) => await Create(args).RunAsync();

	public static WebApplication Create(string[] args)
	{
		var builder = WebApplication.CreateBuilder(args);
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		var app = builder.Build();
		var dataFolder = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "sample-data");

		IResult Record(string wallet, string record)
		{
			var path = Path.Combine(dataFolder, Path.GetFileName(wallet), record + ".json");
			return File.Exists(path) ? Results.Text(File.ReadAllText(path), "application/json") : Results.NotFound();
		}

		app.MapGet("/api/ddd/cointracker/{wallet}", (string wallet) => Record(wallet, "cointracker"));
		app.MapGet("/api/pdrip/{wallet}", (string wallet) => Record(wallet, "pdrip"));
		app.MapGet("/api/pdrip/myteam/{wallet}", (string wallet) => Record(wallet, "pdrip-team"));
		app.MapGet("/api/pfarm/farms/{wallet}", (string wallet) => Record(wallet, "pfarm"));
		app.MapGet("/api/pulsex/farms/{wallet}", (string wallet) => Record(wallet, "pulsex"));
		app.MapGet("/api/elephant/info/{wallet}", (string wallet) => Record(wallet, "elephant"));
		app.MapGet("/api/wallet/{wallet}", (string wallet) => Record(wallet, "wallet"));
		app.MapGet("/api/wallet/V2/{wallet}", (string wallet, HttpRequest request) =>
			Record(request.Query["wallet"].FirstOrDefault() ?? wallet, "wallet-v2"));
		app.MapGet("/api/wallet/nftsV2/{wallet}", (string wallet) => Record(wallet, "nfts"));
		app.MapGet("/api/scm/myscm/{wallet}", () => Results.Json(new { errorMessage = LicenceRefusal }));

		app.Lifetime.ApplicationStarted.Register(() =>
			Console.WriteLine($"Portfolio API stand-in on {string.Join(", ", app.Urls)}, data from {dataFolder}"));
		return app;
	}
}
