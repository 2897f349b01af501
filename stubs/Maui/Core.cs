// Stand-in for Microsoft.Maui core (Microsoft.Maui.Core): the value types, enums and the image
// handler mapping that the app names. No platform renders here, so no mapping is ever run.
using Android.Widget;

namespace Microsoft.Maui
{
	public interface IApplication { }

	public interface IImage
	{
		object? Source { get; }
	}

	public enum FlyoutBehavior { Disabled, Flyout, Locked }

	public enum Aspect { AspectFit, AspectFill, Fill, Center }

	public enum TextAlignment { Start, Center, End, Justify }

	public readonly struct Thickness
	{
		public Thickness(double uniformSize) : this(uniformSize, uniformSize) { }

		public Thickness(double horizontalSize, double verticalSize)
		{
			Left = Right = horizontalSize;
			Top = Bottom = verticalSize;
		}

		public double Left { get; }
		public double Top { get; }
		public double Right { get; }
		public double Bottom { get; }

		public static implicit operator Thickness(double uniformSize) => new(uniformSize);
	}

	public readonly struct GridLength
	{
		/// <summary>
		/// MAUI's GridLength also carries a unit (absolute, star or auto); this stub keeps only the
		/// number.
		/// </summary>
		public GridLength(double value) => Value = value;

		public double Value { get; }
	}

	public class Easing
	{
		/// <summary>
		/// These carry no curve here; MAUI's easings map elapsed time to progress.
		/// </summary>
		public static readonly Easing SpringIn = new();
		public static readonly Easing SpringOut = new();
	}
}

namespace Microsoft.Maui.Handlers
{
	public interface IImageHandler
	{
		ImageView? PlatformView { get; }
	}

	public sealed class PropertyMapper
	{
		readonly Dictionary<string, List<Action<IImageHandler, IImage>>> _actions = new();

		public void PrependToMapping(string key, Action<IImageHandler, IImage> method)
		{
			if (!_actions.TryGetValue(key, out var list))
				_actions[key] = list = new();
			list.Insert(0, method);
		}
	}

	public static class ImageHandler
	{
		public static PropertyMapper Mapper { get; } = new();
	}
}

namespace Microsoft.Maui.Platform
{
	public static class ImageViewExtensions
	{
		public static void Clear(this ImageView imageView) => imageView.SetImageDrawable(null);
	}
}

namespace Android.Widget
{
	// Stand-in for Android's ImageView: the drawable it shows.
	public class ImageView
	{
		public object? Drawable { get; private set; }

		public void SetImageDrawable(object? drawable) => Drawable = drawable;
	}
}
