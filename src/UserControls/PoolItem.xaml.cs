/*
 * A MAUI content view that shows one pool entry: a title, staked and reward text, colours, font
 * sizes and two image names. Each public property is a thin wrapper that reads and writes its
 * matching BindableProperty through GetValue and SetValue. Because of this, bindings, styles and
 * direct assignments all share one value store per instance. The constructor loads the paired XAML
 * layout.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;

namespace JalveRix.UserControls;

public partial class PoolItem : ContentView
{

    /// <summary>
    /// Every property here defaults to BindingMode.TwoWay, so a binding that gives no mode also
    /// pushes changes made on this control back to its source. Unset text reads as an empty string,
    /// never null.
    /// </summary>
    public static readonly BindableProperty DisplayTitleProperty = BindableProperty.Create(nameof(DisplayTitle), typeof(string), typeof(PoolItem), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty DisplayStakedProperty = BindableProperty.Create(nameof(DisplayStaked), typeof(string), typeof(PoolItem), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty DisplayRewardProperty = BindableProperty.Create(nameof(DisplayReward), typeof(string), typeof(PoolItem), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// The background and border share the same default colour. They match until one of them is
    /// set.
    /// </summary>
    public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(nameof(DisplayBackColor), typeof(Color), typeof(PoolItem), Colors.Wheat, BindingMode.TwoWay);

    public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(nameof(DisplayBorderColor), typeof(Color), typeof(PoolItem), Colors.Wheat, BindingMode.TwoWay);

    /// <summary>
    /// Colour.FromArgb parses these hex defaults once, when the type initializes, and every
    /// instance shares the result as its default.
    /// </summary>
    public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(nameof(DisplayTextColor), typeof(Color), typeof(PoolItem), Color.FromArgb("#EACE09"), BindingMode.TwoWay);
    public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(nameof(DisplayValueColor), typeof(Color), typeof(PoolItem), Color.FromArgb("#F9EA76"), BindingMode.TwoWay);

    /// <summary>
    /// Font sizes are stored as strings defaulting to "14", so nothing here checks that a value is
    /// numeric. Conversion or failure happens wherever the value is consumed.
    /// </summary>
    public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(nameof(DisplayTitleFontSize), typeof(string), typeof(PoolItem), "14", BindingMode.TwoWay);
    public static readonly BindableProperty DisplayStakedFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedFontSize), typeof(string), typeof(PoolItem), "14", BindingMode.TwoWay);
    public static readonly BindableProperty DisplayRewardFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardFontSize), typeof(string), typeof(PoolItem), "14", BindingMode.TwoWay);

    /// <summary>
    /// An empty default means no image name is set until a caller or binding supplies one.
    /// </summary>
    public static readonly BindableProperty ImageNameProperty = BindableProperty.Create(nameof(ImageName), typeof(string), typeof(PoolItem), "", BindingMode.TwoWay);
    public static readonly BindableProperty ChainImageNameProperty = BindableProperty.Create(nameof(ChainImageName), typeof(string), typeof(PoolItem), "", BindingMode.TwoWay);


    public string DisplayTitle
    {
        // The direct cast holds because the property is typed string. When nothing is set,
        // GetValue returns the registered default.
        get => (string)GetValue(DisplayTitleProperty);
        set => SetValue(DisplayTitleProperty, value);
    }
    public string DisplayStaked
    {
        get => (string)GetValue(DisplayStakedProperty);
        set => SetValue(DisplayStakedProperty, value);
    }
    public string DisplayReward
    {
        get => (string)GetValue(DisplayRewardProperty);
        set => SetValue(DisplayRewardProperty, value);
    }

    public Color DisplayBackColor
    {
        get => (Color)GetValue(DisplayBackColorProperty);
        set => SetValue(DisplayBackColorProperty, value);
    }

    public Color DisplayBorderColor
    {
        get => (Color)GetValue(DisplayBorderColorProperty);
        set => SetValue(DisplayBorderColorProperty, value);
    }

    public Color DisplayTextColor
    {
        get => (Color)GetValue(DisplayTextColorProperty);
        set => SetValue(DisplayTextColorProperty, value);
    }
    public Color DisplayValueColor
    {
        get => (Color)GetValue(DisplayValueColorProperty);
        set => SetValue(DisplayValueColorProperty, value);
    }

    public string DisplayTitleFontSize
    {
        get => (string)GetValue(DisplayTitleFontSizeProperty);
        set => SetValue(DisplayTitleFontSizeProperty, value);
    }
    public string DisplayStakedFontSize
    {
        get => (string)GetValue(DisplayStakedFontSizeProperty);
        set => SetValue(DisplayStakedFontSizeProperty, value);
    }
    public string DisplayRewardFontSize
    {
        get => (string)GetValue(DisplayRewardFontSizeProperty);
        set => SetValue(DisplayRewardFontSizeProperty, value);
    }

    public string ImageName
    {
        get => (string)GetValue(ImageNameProperty);
        set => SetValue(ImageNameProperty, value);
    }

    public string ChainImageName
    {
        get => (string)GetValue(ChainImageNameProperty);
        set => SetValue(ChainImageNameProperty, value);
    }

    /// <summary>
    /// InitializeComponent builds the XAML-defined children. Without it the view has no visual
    /// content, though its bindable values still store and report normally.
    /// </summary>
    public PoolItem()
    {
        InitializeComponent();
    }
}
