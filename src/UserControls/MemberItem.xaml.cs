/*
 * Exposes a team member, an address and a set of colour and font-size settings as bindable
 * properties on a content view, so that XAML using the control can bind or style them and its own
 * markup can read them. Each CLR property is a thin wrapper over GetValue and SetValue, so
 * bindings, styles and code all share the one stored value.
 */
using JalveRix.Models;

namespace JalveRix.UserControls;

public partial class MemberItem : ContentView
{
    /// <summary>
    /// The default instance is created once in the static initializer, so every MemberItem whose
    /// Member is never set returns that same object.
    /// </summary>
    public static readonly BindableProperty MemberProperty = BindableProperty.Create(
        nameof(Member), typeof(PDripTeamMember), typeof(MemberItem), new PDripTeamMember());

    public static readonly BindableProperty AddressProperty = BindableProperty.Create(
        nameof(Address), typeof(string), typeof(MemberItem), string.Empty);

    public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(
        nameof(DisplayBackColor), typeof(Color), typeof(MemberItem), Colors.Wheat);

    public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(
        nameof(DisplayBorderColor), typeof(Color), typeof(MemberItem), Colors.Wheat);

    public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(
        nameof(DisplayTextColor), typeof(Color), typeof(MemberItem), Color.FromArgb("#EACE09"));

    public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(
        nameof(DisplayValueColor), typeof(Color), typeof(MemberItem), Color.FromArgb("#F9EA76"));

    /// <summary>
    /// Font sizes are held as strings with a default of "14", so callers set them as text rather
    /// than as a number.
    /// </summary>
    public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(
        nameof(DisplayTitleFontSize), typeof(string), typeof(MemberItem), "14");

    public static readonly BindableProperty DisplayValueFontSizeProperty = BindableProperty.Create(
        nameof(DisplayValueFontSize), typeof(string), typeof(MemberItem), "14");

    public PDripTeamMember Member
    {
        get => (PDripTeamMember)GetValue(MemberProperty);
        set => SetValue(MemberProperty, value);
    }

    public string Address
    {
        get => (string)GetValue(AddressProperty);
        set => SetValue(AddressProperty, value);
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

    public string DisplayValueFontSize
    {
        get => (string)GetValue(DisplayValueFontSizeProperty);
        set => SetValue(DisplayValueFontSizeProperty, value);
    }

    /// <summary>
    /// InitializeComponent builds the XAML-defined content, so any code added here that touches
    /// child elements must come after it.
    /// </summary>
    public MemberItem()
	{
		InitializeComponent();
    }
}
