// Stand-in for Microsoft.Maui.Controls (the MAUI UI framework): the members the app calls.
// Bindable properties keep their values per object; SetBinding records the binding and does
// nothing more; animations set their end value and complete at once; nothing is drawn.
using System.Collections;
using System.Globalization;
using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls;

public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

public sealed class BindableProperty
{
	BindableProperty(object? defaultValue) => DefaultValue = defaultValue;

	public object? DefaultValue { get; }

	// The delegates are accepted as the app passes them (always null) and not called.
	public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object? defaultValue = null,
		BindingMode defaultBindingMode = BindingMode.OneWay, Delegate? validateValue = null, Delegate? propertyChanged = null,
		Delegate? propertyChanging = null) =>
		new(defaultValue);

	public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object? defaultValue) =>
		new(defaultValue);
}

public sealed class Binding
{
	public Binding(string path, BindingMode mode = BindingMode.Default)
	{
		Path = path;
		Mode = mode;
	}

	public string Path { get; }
	public BindingMode Mode { get; }
}

public abstract class BindableObject
{
	readonly Dictionary<BindableProperty, object?> _values = new();
	readonly Dictionary<BindableProperty, Binding> _bindings = new();

	/// <summary>
	/// Unlike MAUI, where a binding context flows down to child elements and drives their bindings,
	/// here it is a plain property.
	/// </summary>
	public object? BindingContext { get; set; }

	public object? GetValue(BindableProperty property) =>
		_values.TryGetValue(property, out var value) ? value : property.DefaultValue;

	/// <summary>
	/// Unlike MAUI, which checks the value against the property's type and raises PropertyChanged,
	/// this stub only stores the value.
	/// </summary>
	public void SetValue(BindableProperty property, object? value) => _values[property] = value;

	public void SetBinding(BindableProperty property, string path, BindingMode mode = BindingMode.Default) =>
		_bindings[property] = new Binding(path, mode);
}

public abstract class Element : BindableObject
{
	public string? ClassId { get; set; }
}

public abstract class VisualElement : Element
{
	public static readonly BindableProperty IsVisibleProperty =
		BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);

	public bool IsVisible
	{
		get => (bool)GetValue(IsVisibleProperty)!;
		set => SetValue(IsVisibleProperty, value);
	}

	public double TranslationX { get; set; }
	public double TranslationY { get; set; }
	public double Scale { get; set; } = 1;

	public event EventHandler? Loaded;
	public event EventHandler? Unloaded;

	/// <summary>
	/// MAUI raises Loaded itself when the element joins the visual tree; here it fires only through
	/// SendLoaded, and Unloaded never fires.
	/// </summary>
	public void SendLoaded() => Loaded?.Invoke(this, EventArgs.Empty);

	public Task<bool> TranslateTo(double x, double y, uint length = 250, Easing? easing = null)
	{
		TranslationX = x;
		TranslationY = y;
		return Task.FromResult(false);
	}

	public Task<bool> ScaleTo(double scale, uint length = 250, Easing? easing = null)
	{
		Scale = scale;
		return Task.FromResult(false);
	}

	public Task<bool> RelScaleTo(double dscale, uint length = 250, Easing? easing = null) => ScaleTo(Scale + dscale, length, easing);
}

public class View : VisualElement
{
	public Thickness Margin { get; set; }
	public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
}

public interface IGestureRecognizer { }

public sealed class TapGestureRecognizer : IGestureRecognizer
{
	/// <summary>
	/// Never raised in this stub, whereas MAUI raises it when the element is tapped.
	/// </summary>
	public event EventHandler<TappedEventArgs>? Tapped;
}

public class TappedEventArgs : EventArgs
{
	public TappedEventArgs(object? parameter) => Parameter = parameter;

	public object? Parameter { get; }

	// A touch position comes from the device; the stand-in has none.
	public Point? GetPosition(Element? relativeTo) => null;
}

public abstract class Layout : View
{
	public Thickness Padding { get; set; }
	public IList<View> Children { get; } = new List<View>();
}

public class StackBase : Layout
{
	public double Spacing { get; set; }
}

public class VerticalStackLayout : StackBase { }
public class HorizontalStackLayout : StackBase { }

public class Grid : Layout
{
	static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);

	public List<RowDefinition> RowDefinitions { get; } = new();
	public List<ColumnDefinition> ColumnDefinitions { get; } = new();

	public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
}

public sealed class RowDefinition
{
	public GridLength Height { get; set; }
}

public sealed class ColumnDefinition
{
	public GridLength Width { get; set; }
}

public static class BindableLayout
{
	public static readonly BindableProperty ItemTemplateProperty =
		BindableProperty.CreateAttached("ItemTemplate", typeof(DataTemplate), typeof(BindableLayout), null);

	/// <summary>
	/// Setting a template here builds no children; MAUI creates one child per item of the layout's
	/// items source.
	/// </summary>
	public static void SetItemTemplate(BindableObject bindable, DataTemplate? template) =>
		bindable.SetValue(ItemTemplateProperty, template);

	public static DataTemplate? GetItemTemplate(BindableObject bindable) =>
		(DataTemplate?)bindable.GetValue(ItemTemplateProperty);
}

public class DataTemplate
{
	readonly Func<object> _loadTemplate;

	public DataTemplate(Func<object> loadTemplate) => _loadTemplate = loadTemplate;

	public object CreateContent() => _loadTemplate();
}

public class ContentView : View
{
	public View? Content { get; set; }
}

public class Border : View
{
	public View? Content { get; set; }
}

public class ScrollView : View
{
	public View? Content { get; set; }
}

public class RefreshView : ContentView
{
	public static readonly BindableProperty CommandProperty =
		BindableProperty.Create("Command", typeof(ICommand), typeof(RefreshView));
	public static readonly BindableProperty IsRefreshingProperty =
		BindableProperty.Create("IsRefreshing", typeof(bool), typeof(RefreshView), false);
}

public class Label : View
{
	public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));

	public string? Text
	{
		get => (string?)GetValue(TextProperty);
		set => SetValue(TextProperty, value);
	}

	public TextAlignment HorizontalTextAlignment { get; set; }
}

public class Switch : View
{
	public static readonly BindableProperty IsToggledProperty =
		BindableProperty.Create("IsToggled", typeof(bool), typeof(Switch), false, BindingMode.TwoWay);
}

public class Button : View
{
	public string? Text { get; set; }
	/// <summary>
	/// Never raised in this stub; MAUI raises it when the button is pressed.
	/// </summary>
	public event EventHandler? Clicked;
}

public class ImageButton : View
{
	public ImageSource? Source { get; set; }
	public event EventHandler? Clicked;
}

public class Image : View
{
	public static readonly BindableProperty SourceProperty =
		BindableProperty.Create("Source", typeof(ImageSource), typeof(Image));

	public Aspect Aspect { get; set; }
}

public abstract class ImageSource
{
	public static implicit operator ImageSource(string source) =>
		Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file"
			? new UriImageSource { Uri = uri }
			: new FileImageSource { File = source };
}

public sealed class UriImageSource : ImageSource
{
	public Uri? Uri { get; set; }
}

public sealed class FileImageSource : ImageSource
{
	public string? File { get; set; }
}

public class Picker : View
{
	public static readonly BindableProperty ItemsSourceProperty =
		BindableProperty.Create("ItemsSource", typeof(IList), typeof(Picker));
	public static readonly BindableProperty SelectedItemProperty =
		BindableProperty.Create("SelectedItem", typeof(object), typeof(Picker), null, BindingMode.TwoWay);

	public string? Title { get; set; }
	public Binding? ItemDisplayBinding { get; set; }
	/// <summary>
	/// Kept apart from SelectedItemProperty here; MAUI keeps the selected index and the selected
	/// item in step.
	/// </summary>
	public int SelectedIndex { get; set; } = -1;
}

public class Page : VisualElement
{
	public event EventHandler? Appearing;

	public void SendAppearing() => Appearing?.Invoke(this, EventArgs.Empty);

	// The stand-in's dialog is the console: the title (and message, initial value) out, one line in.
	public Task<string?> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel",
		string? placeholder = null, int maxLength = -1, object? keyboard = null, string initialValue = "")
	{
		Console.WriteLine(string.Join(" ", new[] { $"[prompt] {title}:", message, initialValue }.Where(s => !string.IsNullOrEmpty(s))));
		return Task.FromResult(Console.In.ReadLine());
	}
}

public class ContentPage : Page
{
	public View? Content { get; set; }
}

public class Application : IApplication
{
	public Application() => Current = this;

	public static Application? Current { get; set; }

	public Page? MainPage { get; set; }
}

public class Shell : Page
{
	/// <summary>
	/// A main page that is not a Shell throws here; MAUI's Shell.Current gives null instead.
	/// </summary>
	public static Shell Current => (Shell)Application.Current!.MainPage!;

	public FlyoutBehavior FlyoutBehavior { get; set; } = FlyoutBehavior.Flyout;
	public bool FlyoutIsPresented { get; set; }
}

public interface IValueConverter
{
	object Convert(object value, Type targetType, object parameter, CultureInfo culture);
	object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
}

public interface IMultiValueConverter
{
	object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
	object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
}

public abstract class Brush { }

public sealed class GradientStop
{
	public Color? Color { get; set; }
	public float Offset { get; set; }
}

public sealed class LinearGradientBrush : Brush
{
	public Point StartPoint { get; set; }
	public Point EndPoint { get; set; }
	public List<GradientStop> GradientStops { get; } = new();
}
