/*
 * A reusable pool display card: a MAUI ContentView whose exposed values are all bindable
 * properties, so a page can set or bind titles, staked and reward amounts, colors, font sizes,
 * image names and image visibility. Each CLR property reads and writes its value through
 * GetValue/SetValue on a static BindableProperty, with no further logic. The constructor only
 * loads the XAML layout through InitializeComponent, and the layout is expected to read these
 * properties. With nullable annotations disabled, the string casts carry no null warnings.
 */
#nullable disable
namespace JalveRix.UserControls;

public partial class PoolItemWide : ContentView
{
	/// <summary>
	/// Bindings, styles and XAML setters write to DisplayTitleProperty directly and skip this
	/// setter, so logic added to a wrapper would not run for them; use a propertyChanged callback
	/// on the BindableProperty instead.
	/// </summary>
	public string DisplayTitle {
		get => (string)this.GetValue(DisplayTitleProperty);
		set => this.SetValue(DisplayTitleProperty, value);
	}

	/// <summary>
	/// The staked and reward values each come as two strings, a main amount and a dollar amount,
	/// and each has its own font size property further down.
	/// </summary>
	public string DisplayStaked {
		get => (string)this.GetValue(DisplayStakedProperty);
		set => this.SetValue(DisplayStakedProperty, value);
	}

	public string DisplayStakedDollar {
		get => (string)this.GetValue(DisplayStakedDollarProperty);
		set => this.SetValue(DisplayStakedDollarProperty, value);
	}

	public string DisplayReward {
		get => (string)this.GetValue(DisplayRewardProperty);
		set => this.SetValue(DisplayRewardProperty, value);
	}

	public string DisplayRewardDollar {
		get => (string)this.GetValue(DisplayRewardDollarProperty);
		set => this.SetValue(DisplayRewardDollarProperty, value);
	}

	/// <summary>
	/// The cast succeeds for any value stored through DisplayBackColorProperty, because Create
	/// declares the type as Color, so a mismatched value is rejected when it is set rather than
	/// when it is read.
	/// </summary>
	public Color DisplayBackColor {
		get => (Color)this.GetValue(DisplayBackColorProperty);
		set => this.SetValue(DisplayBackColorProperty, value);
	}
	public Color DisplayBorderColor {
		get => (Color)this.GetValue(DisplayBorderColorProperty);
		set => this.SetValue(DisplayBorderColorProperty, value);
	}
	public Color DisplayTextColor {
		get => (Color)this.GetValue(DisplayTextColorProperty);
		set => this.SetValue(DisplayTextColorProperty, value);
	}
	public Color DisplayValueColor {
		get => (Color)this.GetValue(DisplayValueColorProperty);
		set => this.SetValue(DisplayValueColorProperty, value);
	}
	/// <summary>
	/// Font sizes are held as strings, not doubles, so "14" is stored as text and any numeric
	/// conversion is left to whatever consumes the value.
	/// </summary>
	public string DisplayTitleFontSize {
		get => (string)this.GetValue(DisplayTitleFontSizeProperty);
		set => this.SetValue(DisplayTitleFontSizeProperty, value);
	}

	public string DisplayStakedFontSize {
		get => (string)this.GetValue(DisplayStakedFontSizeProperty);
		set => this.SetValue(DisplayStakedFontSizeProperty, value);
	}

	public string DisplayStakedDollarFontSize {
		get => (string)this.GetValue(DisplayStakedDollarFontSizeProperty);
		set => this.SetValue(DisplayStakedDollarFontSizeProperty, value);
	}

	public string DisplayRewardFontSize {
		get => (string)this.GetValue(DisplayRewardFontSizeProperty);
		set => this.SetValue(DisplayRewardFontSizeProperty, value);
	}

	public string DisplayRewardDollarFontSize {
		get => (string)this.GetValue(DisplayRewardDollarFontSizeProperty);
		set => this.SetValue(DisplayRewardDollarFontSizeProperty, value);
	}

	/// <summary>
	/// Image names are plain strings with an empty default, so an image remains unset until a name
	/// is assigned.
	/// </summary>
	public string ImageName1 {
		get => (string)this.GetValue(ImageName1Property);
		set => this.SetValue(ImageName1Property, value);
	}


	public string ImageName2 {
		get => (string)this.GetValue(ImageName2Property);
		set => this.SetValue(ImageName2Property, value);
	}
	public string ChainImageName {
		get => (string)this.GetValue(ChainImageNameProperty);
		set => this.SetValue(ChainImageNameProperty, value);
	}
	/// <summary>
	/// The two visibility flags are independent and both default to true, so both images show
	/// unless a caller hides one.
	/// </summary>
	public bool FirstImageIsVisible {
		get => (bool)this.GetValue(FirstImageIsVisibleProperty);
		set => this.SetValue(FirstImageIsVisibleProperty, value);
	}
	public bool SecondImageIsVisible {
		get => (bool)this.GetValue(SecondImageIsVisibleProperty);
		set => this.SetValue(SecondImageIsVisibleProperty, value);
	}
	/// <summary>
	/// Defaults to false, so the card uses its two-image form unless a caller turns this on.
	/// </summary>
	public bool SingleImageVariant {
		get => (bool)this.GetValue(SingleImageVariantProperty);
		set => this.SetValue(SingleImageVariantProperty, value);
	}

	/// <summary>
	/// Passing nameof(DisplayTitle) keeps the registered name tied to the wrapper through renames.
	/// TwoWay makes that the default mode for bindings to this property, so changes made on the
	/// control flow back to the bound source.
	/// </summary>
	public static readonly BindableProperty DisplayTitleProperty = BindableProperty.Create(nameof(DisplayTitle), typeof(string), typeof(PoolItemWide), string.Empty, BindingMode.TwoWay);
	public static readonly BindableProperty DisplayStakedProperty = BindableProperty.Create(nameof(DisplayStaked), typeof(string), typeof(PoolItemWide), string.Empty, BindingMode.TwoWay);
	public static readonly BindableProperty DisplayStakedDollarProperty = BindableProperty.Create(nameof(DisplayStakedDollar), typeof(string), typeof(PoolItemWide), string.Empty, BindingMode.TwoWay);
	public static readonly BindableProperty DisplayRewardProperty = BindableProperty.Create(nameof(DisplayReward), typeof(string), typeof(PoolItemWide), string.Empty, BindingMode.TwoWay);
	public static readonly BindableProperty DisplayRewardDollarProperty = BindableProperty.Create(nameof(DisplayRewardDollar), typeof(string), typeof(PoolItemWide), string.Empty, BindingMode.TwoWay);
	/// <summary>
	/// The back and border colors share the Colors.Wheat default, so an unset card draws its border
	/// in the same color as its background.
	/// </summary>
	public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(nameof(DisplayBackColor), typeof(Color), typeof(PoolItemWide), Colors.Wheat, BindingMode.TwoWay);
	public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(nameof(DisplayBorderColor), typeof(Color), typeof(PoolItemWide), Colors.Wheat, BindingMode.TwoWay);
	/// <summary>
	/// The text and value colors get separate defaults, so labels and numbers can differ in color
	/// on an unstyled card.
	/// </summary>
	public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(nameof(DisplayTextColor), typeof(Color), typeof(PoolItemWide), Color.FromArgb("#EACE09"), BindingMode.TwoWay);
	public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(nameof(DisplayValueColor), typeof(Color), typeof(PoolItemWide), Color.FromArgb("#F9EA76"), BindingMode.TwoWay);
	/// <summary>
	/// All five font size properties default to the same "14", so text sizes stay uniform until one
	/// is overridden.
	/// </summary>
	public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(nameof(DisplayTitleFontSize), typeof(string), typeof(PoolItemWide), "14", BindingMode.TwoWay);
	public static readonly BindableProperty DisplayStakedFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedFontSize), typeof(string), typeof(PoolItemWide), "14", BindingMode.TwoWay);
	public static readonly BindableProperty DisplayStakedDollarFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedDollarFontSize), typeof(string), typeof(PoolItemWide), "14", BindingMode.TwoWay);
	public static readonly BindableProperty DisplayRewardFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardFontSize), typeof(string), typeof(PoolItemWide), "14", BindingMode.TwoWay);
	public static readonly BindableProperty DisplayRewardDollarFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardDollarFontSize), typeof(string), typeof(PoolItemWide), "14", BindingMode.TwoWay);


	/// <summary>
	/// "" here is equivalent to the string.Empty defaults above.
	/// </summary>
	public static readonly BindableProperty ImageName1Property = BindableProperty.Create(nameof(ImageName1), typeof(string), typeof(PoolItemWide), "", BindingMode.TwoWay);
	public static readonly BindableProperty ImageName2Property = BindableProperty.Create(nameof(ImageName2), typeof(string), typeof(PoolItemWide), "", BindingMode.TwoWay);
	public static readonly BindableProperty ChainImageNameProperty = BindableProperty.Create(nameof(ChainImageName), typeof(string), typeof(PoolItemWide), "", BindingMode.TwoWay);
	/// <summary>
	/// These defaults match the wrappers above: both images visible and the single-image variant
	/// off.
	/// </summary>
	public static readonly BindableProperty FirstImageIsVisibleProperty = BindableProperty.Create(nameof(FirstImageIsVisible), typeof(bool), typeof(PoolItemWide), true, BindingMode.TwoWay);
	public static readonly BindableProperty SecondImageIsVisibleProperty = BindableProperty.Create(nameof(SecondImageIsVisible), typeof(bool), typeof(PoolItemWide), true, BindingMode.TwoWay);
	public static readonly BindableProperty SingleImageVariantProperty = BindableProperty.Create(nameof(SingleImageVariant), typeof(bool), typeof(PoolItemWide), false, BindingMode.TwoWay);


	/// <summary>
	/// Static BindableProperty fields are all initialized before the first instance exists, so
	/// InitializeComponent can bind to any of them.
	/// </summary>
	public PoolItemWide ()
	{
		this.InitializeComponent ();
	}
}
