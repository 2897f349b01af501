/*
 * Holds the display data for one pool entry as bindable properties of a content view: title text,
 * staked and reward amounts each with a dollar counterpart, colors, per-field font sizes and three
 * image names. Each property pairs a static BindableProperty registration with a CLR wrapper that
 * only reads and writes the view's bindable value store, so a value set in code and a value set by
 * a binding go into the same slot. No registration adds a validation or change callback, so the
 * class runs no code of its own when a value changes. The constructor only loads the view's
 * declared layout.
 */
namespace JalveRix.UserControls;
public partial class PoolItemQuad : ContentView
{
    /// <summary>
    /// Registered with OneWay as the default mode, so a binding on this property carries values
    /// from its source into the control but never writes back. The two trailing nulls leave out
    /// validation and change callbacks, as in every registration below.
    /// </summary>
    public static readonly BindableProperty DisplayTitleProperty = BindableProperty.Create(nameof(DisplayTitle), typeof(string), typeof(PoolItemQuad), string.Empty, BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayStakedProperty = BindableProperty.Create(nameof(DisplayStaked), typeof(string), typeof(PoolItemQuad), string.Empty, BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayStakedDollarProperty = BindableProperty.Create(nameof(DisplayStakedDollar), typeof(string), typeof(PoolItemQuad), string.Empty, BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayRewardProperty = BindableProperty.Create(nameof(DisplayReward), typeof(string), typeof(PoolItemQuad), string.Empty, BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayRewardDollarProperty = BindableProperty.Create(nameof(DisplayRewardDollar), typeof(string), typeof(PoolItemQuad), string.Empty, BindingMode.OneWay, null, null);
    /// <summary>
    /// Background and border share the same default, so an instance that sets neither shows both in
    /// one color.
    /// </summary>
    public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(nameof(DisplayBackColor), typeof(Color), typeof(PoolItemQuad), Colors.Wheat, BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(nameof(DisplayBorderColor), typeof(Color), typeof(PoolItemQuad), Colors.Wheat, BindingMode.OneWay, null, null);
	/// <summary>
	/// Both text colors are parsed from ARGB hex strings once, when the static fields are
	/// initialized, and that default applies to every instance that does not set its own.
	/// </summary>
	public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(nameof(DisplayTextColor), typeof(Color), typeof(PoolItemQuad), defaultValue: Color.FromArgb( "#EACE09" ), BindingMode.OneWay, null, null);
	public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(nameof(DisplayValueColor), typeof(Color), typeof(PoolItemQuad), defaultValue: Color.FromArgb( "#F9EA76" ), BindingMode.OneWay, null, null);
	/// <summary>
	/// Font sizes are typed as strings, not numbers, and default to "14". With no validation
	/// callback any string is accepted here, and turning it into a size is left to whatever
	/// consumes the value.
	/// </summary>
	public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(nameof(DisplayTitleFontSize), typeof(string), typeof(PoolItemQuad), defaultValue: "14", BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayStakedFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedFontSize), typeof(string), typeof(PoolItemQuad), defaultValue: "14", BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayStakedDollarFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedDollarFontSize), typeof(string), typeof(PoolItemQuad), defaultValue: "14", BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayRewardFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardFontSize), typeof(string), typeof(PoolItemQuad), defaultValue: "14", BindingMode.OneWay, null, null);
    public static readonly BindableProperty DisplayRewardDollarFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardDollarFontSize), typeof(string), typeof(PoolItemQuad), defaultValue: "14", BindingMode.OneWay, null, null);
    /// <summary>
    /// The image names default to empty strings rather than null, so reading one before anything is
    /// set yields an empty string.
    /// </summary>
    public static readonly BindableProperty ImageName1Property = BindableProperty.Create(nameof(ImageName1), typeof(string), typeof(PoolItemQuad), "", BindingMode.OneWay, null, null);
    public static readonly BindableProperty ImageName2Property = BindableProperty.Create(nameof(ImageName2), typeof(string), typeof(PoolItemQuad), "", BindingMode.OneWay, null, null);
    public static readonly BindableProperty ChainImageNameProperty = BindableProperty.Create(nameof(ChainImageName), typeof(string), typeof(PoolItemQuad), "", BindingMode.OneWay, null, null);

    /// <summary>
    /// Each wrapper casts the value from GetValue back to its declared type. Setting through the
    /// wrapper calls SetValue, which raises the same property change notification a binding update
    /// would, so code and bindings stay in step.
    /// </summary>
    public string DisplayTitle
    {
        get => (string)GetValue( DisplayTitleProperty );
        set => SetValue( DisplayTitleProperty, value );
    }

    public string DisplayStaked
    {
        get => (string)GetValue( DisplayStakedProperty );
        set => SetValue( DisplayStakedProperty, value );
    }

    public string DisplayStakedDollar
    {
        get => (string)GetValue( DisplayStakedDollarProperty );
        set => SetValue( DisplayStakedDollarProperty, value );
    }

    public string DisplayReward
    {
        get => (string)GetValue( DisplayRewardProperty );
        set => SetValue( DisplayRewardProperty, value );
    }

    public string DisplayRewardDollar
    {
        get => (string)GetValue( DisplayRewardDollarProperty );
        set => SetValue( DisplayRewardDollarProperty, value );
    }

    public Color DisplayBackColor
    {
        get => (Color)GetValue( DisplayBackColorProperty );
        set => SetValue( DisplayBackColorProperty, value );
    }

    public Color DisplayBorderColor
    {
        get => (Color)GetValue( DisplayBorderColorProperty );
        set => SetValue( DisplayBorderColorProperty, value );
    }

    public Color DisplayTextColor
	{
        get => (Color)GetValue( DisplayTextColorProperty );
        set => SetValue( DisplayTextColorProperty, value );
    }

    public Color DisplayValueColor
    {
        get => (Color)GetValue( DisplayValueColorProperty );
        set => SetValue( DisplayValueColorProperty, value );
    }

    public string DisplayTitleFontSize
    {
        get => (string)GetValue( DisplayTitleFontSizeProperty );
        set => SetValue( DisplayTitleFontSizeProperty, value );
    }

    public string DisplayStakedFontSize
    {
        get => (string)GetValue( DisplayStakedFontSizeProperty );
        set => SetValue( DisplayStakedFontSizeProperty, value );
    }

    public string DisplayStakedDollarFontSize
    {
        get => (string)GetValue( DisplayStakedDollarFontSizeProperty );
        set => SetValue( DisplayStakedDollarFontSizeProperty, value );
    }

    public string DisplayRewardFontSize
    {
        get => (string)GetValue( DisplayRewardFontSizeProperty );
        set => SetValue( DisplayRewardFontSizeProperty, value );
    }

    public string DisplayRewardDollarFontSize
    {
        get => (string)GetValue( DisplayRewardDollarFontSizeProperty );
        set => SetValue( DisplayRewardDollarFontSizeProperty, value );
    }

    public string ImageName1
    {
        get => (string)GetValue( ImageName1Property );
        set => SetValue( ImageName1Property, value );
    }

    public string ImageName2
    {
        get => (string)GetValue( ImageName2Property );
        set => SetValue( ImageName2Property, value );
    }

    public string ChainImageName
    {
        get => (string)GetValue( ChainImageNameProperty );
        set => SetValue( ChainImageNameProperty, value );
    }

	/// <summary>
	/// InitializeComponent loads the layout declared in the XAML half of this partial class. It
	/// must run before any child element of the view is used, because those elements do not exist
	/// until it has run.
	/// </summary>
	public PoolItemQuad()
	{
		InitializeComponent();
	}
}
