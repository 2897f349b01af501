// Stand-in for three MAUI namespaces that app files import (PoolItem, NftPage, FileAccessHelper)
// without calling anything in them: each holds one type that MAUI has there, and nothing more.
namespace Microsoft.Maui.Controls.Shapes
{
	public class RoundRectangle { }
}

namespace Microsoft.Maui.Layouts
{
	public enum FlexWrap { NoWrap, Wrap, Reverse }
}

namespace Microsoft.Maui.Media
{
	public static class MediaPicker { }
}
