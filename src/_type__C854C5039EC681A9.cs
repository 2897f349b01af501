/*
 * Defines a resource dictionary tied to Resources/Styles.xaml, with XAML compilation turned on and
 * hidden from editor browsing; its constructor loads the dictionary's contents.
 */
namespace __XamlGeneratedCode__
{
	using System.ComponentModel;
	using global::Microsoft.Maui;
	using global::Microsoft.Maui.Controls;
	using global::Microsoft.Maui.Controls.Xaml;
	using global::Microsoft.Maui.Controls.Shapes;

	[EditorBrowsable(EditorBrowsableState.Never)]
	[XamlFilePath("Resources\\Styles\\Styles.xaml")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class __TypeC854C5039EC681A9 : global::Microsoft.Maui.Controls.ResourceDictionary
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
		public __TypeC854C5039EC681A9()
		{
			// Runs during construction, so the entries exist before any caller can read from the
			// dictionary.
			InitializeComponent();
		}
	}
}
