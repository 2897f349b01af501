// Stand-in for the MAUI Essentials members the app calls (device and OS services): the browser
// prints the address it would open, the app version is the app assembly's, the display is a
// phone-sized one, app data is a folder on this machine, and the network is always reachable.
using System.Reflection;

namespace Microsoft.Maui.ApplicationModel
{
	public interface IBrowser
	{
		Task<bool> OpenAsync(Uri uri);
	}

	public static class Browser
	{
		sealed class ConsoleBrowser : IBrowser
		{
			public Task<bool> OpenAsync(Uri uri)
			{
				// This stub only prints the address and reports true; MAUI opens the page in a
				// browser.
				Console.WriteLine($"[browser] {uri}");
				return Task.FromResult(true);
			}
		}

		public static IBrowser Default { get; } = new ConsoleBrowser();

		public static Task<bool> OpenAsync(this IBrowser browser, string uri) => browser.OpenAsync(new Uri(uri));
	}

	public interface IAppInfo
	{
		string VersionString { get; }
	}

	public static class AppInfo
	{
		sealed class AssemblyAppInfo : IAppInfo
		{
			public string VersionString =>
				(Controls.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly())?.GetName().Version?.ToString(2) ?? "";
		}

		public static IAppInfo Current { get; } = new AssemblyAppInfo();
	}
}

namespace Microsoft.Maui.Devices
{
	public readonly record struct DisplayInfo(double Width, double Height, double Density);

	public interface IDeviceDisplay
	{
		DisplayInfo MainDisplayInfo { get; }
	}

	public static class DeviceDisplay
	{
		sealed class PhoneDisplay : IDeviceDisplay
		{
			public DisplayInfo MainDisplayInfo { get; } = new(1080, 2400, 2.75);
		}

		public static IDeviceDisplay Current { get; } = new PhoneDisplay();
	}
}

namespace Microsoft.Maui.Storage
{
	public static class FileSystem
	{
		// The app's private data folder: JalveRix under this user's local application data
		// (on Linux $XDG_DATA_HOME, else ~/.local/share).
		public static string AppDataDirectory =>
			Directory.CreateDirectory(Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
				"JalveRix")).FullName;
	}
}

namespace Microsoft.Maui.Networking
{
	public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

	public interface IConnectivity
	{
		NetworkAccess NetworkAccess { get; }
	}

	public static class Connectivity
	{
		sealed class Online : IConnectivity
		{
			/// <summary>
			/// This stub always gives Internet; MAUI reports the device's actual network access.
			/// </summary>
			public NetworkAccess NetworkAccess => NetworkAccess.Internet;
		}

		public static IConnectivity Current { get; } = new Online();
	}
}
