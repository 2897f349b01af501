/*
 * Defines a reusable MAUI view for a pool entry that has two images, a chain image, and three text
 * values (title, staked, reward). Each setting is a bindable property, so pages can set it from
 * XAML, a style or a data binding. The property wrappers only read and write the bindable store
 * and do no other work.
 */
namespace JalveRix.UserControls;

public partial class PoolItemDual : ContentView
{
    /// <summary>
    /// Each wrapper below goes through GetValue and SetValue instead of a backing field, so
    /// bindings, styles and change notifications all see the same value. Text properties start as
    /// an empty string, so an unset field shows nothing rather than null.
    /// </summary>
    public static readonly BindableProperty DisplayTitleProperty = BindableProperty.Create(nameof(DisplayTitle), typeof(string), typeof(PoolItemDual), string.Empty);
    public string DisplayTitle
    {
        get => (string)GetValue(DisplayTitleProperty);
        set => SetValue(DisplayTitleProperty, value);
    }

    public static readonly BindableProperty DisplayStakedProperty = BindableProperty.Create(nameof(DisplayStaked), typeof(string), typeof(PoolItemDual), string.Empty);
    public string DisplayStaked
    {
        get => (string)GetValue(DisplayStakedProperty);
        set => SetValue(DisplayStakedProperty, value);
    }

    public static readonly BindableProperty DisplayRewardProperty = BindableProperty.Create(nameof(DisplayReward), typeof(string), typeof(PoolItemDual), string.Empty);
    public string DisplayReward
    {
        get => (string)GetValue(DisplayRewardProperty);
        set => SetValue(DisplayRewardProperty, value);
    }

    /// <summary>
    /// The background and border both default to Wheat. An instance that sets neither colour draws
    /// its border in the same colour as its fill.
    /// </summary>
    public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(nameof(DisplayBackColor), typeof(Color), typeof(PoolItemDual), Colors.Wheat);
    public Color DisplayBackColor
    {
        get => (Color)GetValue(DisplayBackColorProperty);
        set => SetValue(DisplayBackColorProperty, value);
    }

    public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(nameof(DisplayBorderColor), typeof(Color), typeof(PoolItemDual), Colors.Wheat);
    public Color DisplayBorderColor
    {
        get => (Color)GetValue(DisplayBorderColorProperty);
        set => SetValue(DisplayBorderColorProperty, value);
    }

    /// <summary>
    /// The text and value colour defaults are parsed once by Color.FromArgb when the class is
    /// loaded, and that one value is shared as the default for every instance.
    /// </summary>
    public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(nameof(DisplayTextColor), typeof(Color), typeof(PoolItemDual), Color.FromArgb("#EACE09"));
    public Color DisplayTextColor
    {
        get => (Color)GetValue(DisplayTextColorProperty);
        set => SetValue(DisplayTextColorProperty, value);
    }

    public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(nameof(DisplayValueColor), typeof(Color), typeof(PoolItemDual), Color.FromArgb("#F9EA76"));
    public Color DisplayValueColor
    {
        get => (Color)GetValue(DisplayValueColorProperty);
        set => SetValue(DisplayValueColorProperty, value);
    }

    /// <summary>
    /// Font sizes are typed as string with the default "14", not as a number. Anything that reads
    /// them gets text and must turn it into a size itself.
    /// </summary>
    public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(nameof(DisplayTitleFontSize), typeof(string), typeof(PoolItemDual), "14");
    public string DisplayTitleFontSize
    {
        get => (string)GetValue(DisplayTitleFontSizeProperty);
        set => SetValue(DisplayTitleFontSizeProperty, value);
    }

    public static readonly BindableProperty DisplayStakedFontSizeProperty = BindableProperty.Create(nameof(DisplayStakedFontSize), typeof(string), typeof(PoolItemDual), "14");
    public string DisplayStakedFontSize
    {
        get => (string)GetValue(DisplayStakedFontSizeProperty);
        set => SetValue(DisplayStakedFontSizeProperty, value);
    }

    public static readonly BindableProperty DisplayRewardFontSizeProperty = BindableProperty.Create(nameof(DisplayRewardFontSize), typeof(string), typeof(PoolItemDual), "14");
    public string DisplayRewardFontSize
    {
        get => (string)GetValue(DisplayRewardFontSizeProperty);
        set => SetValue(DisplayRewardFontSizeProperty, value);
    }

    /// <summary>
    /// Both image names default to "", so an entry that leaves one unset carries an empty source
    /// name.
    /// </summary>
    public static readonly BindableProperty ImageName1Property = BindableProperty.Create(nameof(ImageName1), typeof(string), typeof(PoolItemDual), "");
    public string ImageName1
    {
        get => (string)GetValue(ImageName1Property);
        set => SetValue(ImageName1Property, value);
    }    
    
    public static readonly BindableProperty ImageName2Property = BindableProperty.Create(nameof(ImageName2), typeof(string), typeof(PoolItemDual), "");
    public string ImageName2
    {
        get => (string)GetValue(ImageName2Property);
        set => SetValue(ImageName2Property, value);
    }    
    
    /// <summary>
    /// The chain image name is set and defaulted independently of the two item images.
    /// </summary>
    public static readonly BindableProperty ChainImageNameProperty = BindableProperty.Create(nameof(ChainImageName), typeof(string), typeof(PoolItemDual), "");
    public string ChainImageName
    {
        get => (string)GetValue(ChainImageNameProperty);
        set => SetValue(ChainImageNameProperty, value);
    }

    /// <summary>
    /// InitializeComponent loads the paired XAML and builds the child views. Property values set
    /// before it runs are still kept, because they live in the bindable store.
    /// </summary>
    public PoolItemDual()
    {
        InitializeComponent();
    }
}
