/*
 * A reusable MAUI content view that exposes four text values plus height, colour and font-size
 * settings as bindable properties, so a page can style and fill each row through bindings. Each
 * CLR property just reads or writes its matching BindableProperty through GetValue and SetValue,
 * so the bindable property store holds all of the control's state. Every property is registered as
 * two-way, so a change made on the control side is pushed back to a bound source.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace JalveRix.UserControls;

public partial class ListItem : ContentView
{
    /// <summary>
    /// The four ItemValue properties default to an empty string, so an unbound item shows blank
    /// text rather than null.
    /// </summary>
    public static readonly BindableProperty ItemValue1Property =
    BindableProperty.Create(nameof(ItemValue1), typeof(string), typeof(ListItem), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ItemValue2Property =
BindableProperty.Create(nameof(ItemValue2), typeof(string), typeof(ListItem), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ItemValue3Property =
BindableProperty.Create(nameof(ItemValue3), typeof(string), typeof(ListItem), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ItemValue4Property =
BindableProperty.Create(nameof(ItemValue4), typeof(string), typeof(ListItem), string.Empty, BindingMode.TwoWay);
    /// <summary>
    /// DisplayHeight is typed int with a default of 30, so bound sources should supply whole
    /// numbers.
    /// </summary>
    public static readonly BindableProperty DisplayHeightProperty =
    BindableProperty.Create(nameof(DisplayHeight), typeof(int), typeof(ListItem), 30, BindingMode.TwoWay);
    public static readonly BindableProperty DisplayBackColorProperty =
    BindableProperty.Create(nameof(DisplayBackColor), typeof(Color), typeof(ListItem), Colors.Wheat, BindingMode.TwoWay);
    public static readonly BindableProperty DisplayBorderColorProperty =
    BindableProperty.Create(nameof(DisplayBorderColor), typeof(Color), typeof(ListItem), Colors.Wheat, BindingMode.TwoWay);
    /// <summary>
    /// Text and value colours have separate defaults, so titles and values can be tinted
    /// differently without any binding.
    /// </summary>
    public static readonly BindableProperty DisplayTextColorProperty =
           BindableProperty.Create(nameof(DisplayTextColor), typeof(Color), typeof(ListItem), Color.FromArgb("#EACE09"), BindingMode.TwoWay);

    public static readonly BindableProperty DisplayValueColorProperty =
           BindableProperty.Create(nameof(DisplayValueColor), typeof(Color), typeof(ListItem), Color.FromArgb("#F9EA76"), BindingMode.TwoWay);
    /// <summary>
    /// Font sizes are stored as strings defaulting to "14" rather than as numbers, so callers pass
    /// text such as "14", not a double.
    /// </summary>
    public static readonly BindableProperty DisplayTitleFontSizeProperty =
              BindableProperty.Create(nameof(DisplayTitleFontSize), typeof(string), typeof(ListItem), "14", BindingMode.TwoWay);
    public static readonly BindableProperty DisplayValueFontSizeProperty =
              BindableProperty.Create(nameof(DisplayValueFontSize), typeof(string), typeof(ListItem), "14", BindingMode.TwoWay);

    public string ItemValue1
    {
        // The cast is safe because the property is registered as string; if a source explicitly
        // sets null, null is returned rather than the empty-string default.
        get { return (string)GetValue(ItemValue1Property); }
        set { SetValue(ItemValue1Property, value); }
    }
    public string ItemValue2
    {
        get { return (string)GetValue(ItemValue2Property); }
        set { SetValue(ItemValue2Property, value); }
    }
    public string ItemValue3
    {
        get { return (string)GetValue(ItemValue3Property); }
        set { SetValue(ItemValue3Property, value); }
    }
    public string ItemValue4
    {
        get { return (string)GetValue(ItemValue4Property); }
        set { SetValue(ItemValue4Property, value); }
    }
    /// <summary>
    /// Each wrapper only forwards to GetValue and SetValue, so binding and change notification come
    /// from the bindable property, not from these accessors.
    /// </summary>
    public int DisplayHeight
    {
        get { return (int)GetValue(DisplayHeightProperty); }
        set { SetValue(DisplayHeightProperty, value); }
    }
    public Color DisplayBackColor
    {
        get { return (Color)GetValue(DisplayBackColorProperty); }
        set { SetValue(DisplayBackColorProperty, value); }
    }    
    public Color DisplayBorderColor
    {
        get { return (Color)GetValue(DisplayBorderColorProperty); }
        set { SetValue(DisplayBorderColorProperty, value); }
    }   
    public Color DisplayTextColor
    {
        get { return (Color)GetValue(DisplayTextColorProperty); }
        set { SetValue(DisplayTextColorProperty, value); }
    }
    public Color DisplayValueColor
    {
        get { return (Color)GetValue(DisplayValueColorProperty); }
        set { SetValue(DisplayValueColorProperty, value); }
    }
    
    public string DisplayTitleFontSize
    {
        get { return (string)GetValue(DisplayTitleFontSizeProperty); }
        set { SetValue(DisplayTitleFontSizeProperty, value); }
    }
         public string DisplayValueFontSize
    {
        get { return (string)GetValue(DisplayValueFontSizeProperty); }
        set { SetValue(DisplayValueFontSizeProperty, value); }
    }

    public ListItem()
    {
        // InitializeComponent builds the visual tree declared in ListItem.xaml and must run before
        // any named child element is used.
        InitializeComponent();
    }
}
