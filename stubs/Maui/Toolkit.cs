// Stand-in for CommunityToolkit.Maui (toasts and its builder hook): a toast prints one line.
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui
{
	public static class AppBuilderExtensions
	{
		public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
	}
}

namespace CommunityToolkit.Maui.Core
{
	public enum ToastDuration { Short, Long }

	public interface IToast
	{
		Task Show(CancellationToken token = default);
	}
}

namespace CommunityToolkit.Maui.Alerts
{
	using CommunityToolkit.Maui.Core;

	public sealed class Toast : IToast
	{
		public string Text { get; private init; } = "";

		/// <summary>
		/// Duration and text size are ignored here; the toolkit applies both to the shown toast.
		/// </summary>
		public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) =>
			new Toast { Text = message };

		public Task Show(CancellationToken token = default)
		{
			Console.WriteLine($"[toast] {Text}");
			return Task.CompletedTask;
		}
	}
}
