// Stand-in for Microsoft.Maui.Controls.Xaml: the attribute that MAUI's XAML step puts on pages.
namespace Microsoft.Maui.Controls.Xaml;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class XamlFilePathAttribute : Attribute
{
	public XamlFilePathAttribute(string filePath = "") => FilePath = filePath;

	public string FilePath { get; }
}
