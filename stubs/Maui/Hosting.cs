// Stand-in for Microsoft.Maui.Hosting (MAUI's app builder): a real ServiceCollection from
// Microsoft.Extensions.DependencyInjection; UseMauiApp<T>() registers T as the IApplication and
// Build() gives the service provider. Fonts are recorded by name; nothing draws them here.
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui.Hosting;

public interface IFontCollection
{
	IFontCollection AddFont(string filename, string? alias = null);
}

public sealed class MauiAppBuilder
{
	sealed class FontCollection : List<(string Filename, string? Alias)>, IFontCollection
	{
		public IFontCollection AddFont(string filename, string? alias = null)
		{
			Add((filename, alias));
			return this;
		}
	}

	readonly FontCollection _fonts = new();

	internal MauiAppBuilder() { }

	public IServiceCollection Services { get; } = new ServiceCollection();

	public MauiAppBuilder UseMauiApp<TApp>() where TApp : class, IApplication
	{
		Services.AddSingleton<IApplication, TApp>();
		return this;
	}

	public MauiAppBuilder ConfigureFonts(Action<IFontCollection> configureDelegate)
	{
		configureDelegate(_fonts);
		return this;
	}

	public MauiApp Build() => new(Services.BuildServiceProvider());
}

public sealed class MauiApp
{
	internal MauiApp(IServiceProvider services) => Services = services;

	public IServiceProvider Services { get; }

	public static MauiAppBuilder CreateBuilder() => new();
}
