/*
 * A reusable view that holds its displayed data and styling as bindable properties: an item id and
 * name, pairs of decimal amounts (each with a matching Dollar-prefixed value), a preformatted
 * daily percentage string, and size, color and font settings. Each property keeps its value in the
 * MAUI bindable property store through GetValue and SetValue, so the same value flows to bindings
 * set on the control from outside and to bindings inside its XAML. The constructor loads the XAML
 * half of this partial class, where the values are laid out.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace JalveRix.UserControls;

public partial class PDripFaucet : ContentView
{

    /// <summary>
    /// The name string passed to Create matches the CLR property name so that XAML and bindings can
    /// resolve it, and the empty-string default means an unset id reads back as "" rather than
    /// null.
    /// </summary>
    public static readonly BindableProperty ItemIdProperty = BindableProperty.Create("ItemId", typeof(string), typeof(PDripFaucet), "");
    /// <summary>
    /// The getter returns whatever is in the property store, including a default that was never
    /// set. The setter raises property-change notification only when the stored value actually
    /// changes.
    /// </summary>
    public string ItemId
    {
        get { return (string)GetValue(ItemIdProperty); }
        set { SetValue(ItemIdProperty, value); }
    }

    public static readonly BindableProperty NameProperty = BindableProperty.Create("Name", typeof(string), typeof(PDripFaucet), "");
    public string Name
    {
        get { return (string)GetValue(NameProperty); }
        set { SetValue(NameProperty, value); }
    }

    /// <summary>
    /// The default is written as 0m because the default's runtime type has to match the declared
    /// decimal type. With 0, an int, Create would throw, and the (decimal) unboxing in the getter
    /// would fail.
    /// </summary>
    public static readonly BindableProperty LockedProperty = BindableProperty.Create("Locked", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Locked
    {
        get { return (decimal)GetValue(LockedProperty); }
        set { SetValue(LockedProperty, value); }
    }

    /// <summary>
    /// Each Dollar property is stored independently of its unprefixed partner. Nothing in this
    /// class computes one from the other, so whoever binds the control must supply both values.
    /// </summary>
    public static readonly BindableProperty DollarLockedProperty = BindableProperty.Create("DollarLocked", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarLocked
    {
        get { return (decimal)GetValue(DollarLockedProperty); }
        set { SetValue(DollarLockedProperty, value); }
    }

    public static readonly BindableProperty RealProperty = BindableProperty.Create("Real", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Real
    {
        get { return (decimal)GetValue(RealProperty); }
        set { SetValue(RealProperty, value); }
    }

    /// <summary>
    /// The percentage arrives as a string, so any formatting (decimal places, a percent sign) is
    /// done by the caller, and this control displays it as given.
    /// </summary>
    public static readonly BindableProperty DailyPercentStringProperty = BindableProperty.Create("DailyPercentString", typeof(string), typeof(PDripFaucet), "");
    public string DailyPercentString
    {
        get { return (string)GetValue(DailyPercentStringProperty); }
        set { SetValue(DailyPercentStringProperty, value); }
    }

    public static readonly BindableProperty DollarRealProperty = BindableProperty.Create("DollarReal", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarReal
    {
        get { return (decimal)GetValue(DollarRealProperty); }
        set { SetValue(DollarRealProperty, value); }
    }

    public static readonly BindableProperty ClaimedProperty = BindableProperty.Create("Claimed", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Claimed
    {
        get { return (decimal)GetValue(ClaimedProperty); }
        set { SetValue(ClaimedProperty, value); }
    }

    public static readonly BindableProperty DollarClaimedProperty = BindableProperty.Create("DollarClaimed", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarClaimed
    {
        get { return (decimal)GetValue(DollarClaimedProperty); }
        set { SetValue(DollarClaimedProperty, value); }
    }

    public static readonly BindableProperty MaxProperty = BindableProperty.Create("Max", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Max
    {
        get { return (decimal)GetValue(MaxProperty); }
        set { SetValue(MaxProperty, value); }
    }

    public static readonly BindableProperty DollarMaxProperty = BindableProperty.Create("DollarMax", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarMax
    {
        get { return (decimal)GetValue(DollarMaxProperty); }
        set { SetValue(DollarMaxProperty, value); }
    }

    public static readonly BindableProperty PendingProperty = BindableProperty.Create("Pending", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Pending
    {
        get { return (decimal)GetValue(PendingProperty); }
        set { SetValue(PendingProperty, value); }
    }

    public static readonly BindableProperty DollarPendingProperty = BindableProperty.Create("DollarPending", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarPending
    {
        get { return (decimal)GetValue(DollarPendingProperty); }
        set { SetValue(DollarPendingProperty, value); }
    }

    /// <summary>
    /// The daily figures follow the same pattern as the other amount pairs: plain stored decimals
    /// defaulting to 0m, with no link to DailyPercentString.
    /// </summary>
    public static readonly BindableProperty DailyProperty = BindableProperty.Create("Daily", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal Daily
    {
        get { return (decimal)GetValue(DailyProperty); }
        set { SetValue(DailyProperty, value); }
    }

    public static readonly BindableProperty DollarDailyProperty = BindableProperty.Create("DollarDaily", typeof(decimal), typeof(PDripFaucet), 0m);
    public decimal DollarDaily
    {
        get { return (decimal)GetValue(DollarDailyProperty); }
        set { SetValue(DollarDailyProperty, value); }
    }

    /// <summary>
    /// The default of 30 is an int to match typeof(int); assigning a double through a binding has
    /// to convert to int first.
    /// </summary>
    public static readonly BindableProperty DisplayHeightProperty = BindableProperty.Create("DisplayHeight", typeof(int), typeof(PDripFaucet), 30);
    public int DisplayHeight
    {
        get { return (int)GetValue(DisplayHeightProperty); }
        set { SetValue(DisplayHeightProperty, value); }
    }

    /// <summary>
    /// The background and border both default to Colors.Wheat, so a border is indistinguishable
    /// from the background unless DisplayBorderColor is set separately.
    /// </summary>
    public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create("DisplayBackColor", typeof(Color), typeof(PDripFaucet), Colors.Wheat);
    public Color DisplayBackColor
    {
        get { return (Color)GetValue(DisplayBackColorProperty); }
        set { SetValue(DisplayBackColorProperty, value); }
    }

    public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create("DisplayBorderColor", typeof(Color), typeof(PDripFaucet), Colors.Wheat);
    public Color DisplayBorderColor
    {
        get { return (Color)GetValue(DisplayBorderColorProperty); }
        set { SetValue(DisplayBorderColorProperty, value); }
    }

    /// <summary>
    /// Color.FromArgb parses the hex string when this static field is initialized, so the default
    /// is built once and shared by every instance.
    /// </summary>
    public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create("DisplayTextColor", typeof(Color), typeof(PDripFaucet), Color.FromArgb("#EACE09"));
    public Color DisplayTextColor
    {
        get { return (Color)GetValue(DisplayTextColorProperty); }
        set { SetValue(DisplayTextColorProperty, value); }
    }

    public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create("DisplayValueColor", typeof(Color), typeof(PDripFaucet), Color.FromArgb("#F9EA76"));
    public Color DisplayValueColor
    {
        get { return (Color)GetValue(DisplayValueColorProperty); }
        set { SetValue(DisplayValueColorProperty, value); }
    }

    /// <summary>
    /// The font sizes are declared as strings with a default of "14" rather than as numbers, so a
    /// binding or caller must supply text here, not a double.
    /// </summary>
    public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create("DisplayTitleFontSize", typeof(string), typeof(PDripFaucet), "14");
    public string DisplayTitleFontSize
    {
        get { return (string)GetValue(DisplayTitleFontSizeProperty); }
        set { SetValue(DisplayTitleFontSizeProperty, value); }
    }

    public static readonly BindableProperty DisplayValueFontSizeProperty = BindableProperty.Create("DisplayValueFontSize", typeof(string), typeof(PDripFaucet), "14");
    public string DisplayValueFontSize
    {
        get { return (string)GetValue(DisplayValueFontSizeProperty); }
        set { SetValue(DisplayValueFontSizeProperty, value); }
    }

    public PDripFaucet()
	{
		// InitializeComponent builds the child elements declared in the XAML. Until it runs, none
		// of those elements exist, so any code that touches them must come after this call.
		InitializeComponent();
	}
}
