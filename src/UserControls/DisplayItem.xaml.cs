/*
 * Provides a reusable content view that holds its display state in bindable properties: a title,
 * three values, two row heights, four colors, four font sizes and a timer flag. Each public
 * property is a thin wrapper that reads and writes its static BindableProperty through GetValue
 * and SetValue. Bindings, styles and code therefore all share one stored value per instance. No
 * property registers a change or changing callback, so the class only stores values and raises the
 * standard change notifications. Any visual effect depends on what binds to these properties. The
 * constructor builds the view from its markup.
 */
using Microsoft.Maui.Graphics;
using System.Diagnostics.CodeAnalysis;

namespace JalveRix.UserControls;

public partial class DisplayItem : ContentView
{
  /// <summary>
  /// Registered with nameof so the bindable name always matches the CLR property, even after a
  /// rename. The empty-string default means an unset title reads as "" rather than null. A caller
  /// can still assign null explicitly, and the getter will then return null.
  /// </summary>
  public static readonly BindableProperty DisplayTitleProperty = BindableProperty.Create(nameof(DisplayTitle),
                                                                                        typeof(string),
                                                                                        typeof(DisplayItem),
                                                                                        defaultValue: string.Empty,
                                                                                        propertyChanged: null,
                                                                                        propertyChanging: null);

  /// <summary>
  /// First value line. It has the same empty-string default and no callbacks as the title, so
  /// assigning it only updates the store and notifies bindings.
  /// </summary>
  public static readonly BindableProperty DisplayValueProperty = BindableProperty.Create(nameof(DisplayValue),
                                                                                         typeof(string),
                                                                                         typeof(DisplayItem),
                                                                                         defaultValue: string.Empty,
                                                                                         propertyChanged: null,
                                                                                         propertyChanging: null);

  /// <summary>
  /// Second value line, independent of the first; setting one never changes the other.
  /// </summary>
  public static readonly BindableProperty DisplayValue2Property = BindableProperty.Create(nameof(DisplayValue2),
                                                                                          typeof(string),
                                                                                          typeof(DisplayItem),
                                                                                          defaultValue: string.Empty,
                                                                                          propertyChanged: null,
                                                                                          propertyChanging: null);

  /// <summary>
  /// Third value line, kept separate so each of the three values can be bound to its own source.
  /// </summary>
  public static readonly BindableProperty DisplayValue3Property = BindableProperty.Create(nameof(DisplayValue3),
                                                                                          typeof(string),
                                                                                          typeof(DisplayItem),
                                                                                          defaultValue: string.Empty,
                                                                                          propertyChanged: null,
                                                                                          propertyChanging: null);
  /// <summary>
  /// Typed int rather than double, so only whole numbers can be stored. The default of 0 is the
  /// starting value until a caller or binding sets it.
  /// </summary>
  public static readonly BindableProperty ThirdRowHeightProperty = BindableProperty.Create(nameof(ThirdRowHeight),
                                                                                        typeof(int),
                                                                                        typeof(DisplayItem),
                                                                                        defaultValue: 0,
                                                                                        propertyChanged: null,
                                                                                        propertyChanging: null);
  /// <summary>
  /// Same shape and default as the third-row height; the two heights are stored and changed
  /// independently.
  /// </summary>
  public static readonly BindableProperty FourthRowHeightProperty = BindableProperty.Create(nameof(FourthRowHeight),
                                                                                          typeof(int),
                                                                                          typeof(DisplayItem),
                                                                                          defaultValue: 0,
                                                                                          propertyChanged: null,
                                                                                          propertyChanging: null);
  /// <summary>
  /// The default Color is created once when the static field is initialised and is shared as the
  /// default by every DisplayItem instance.
  /// </summary>
  public static readonly BindableProperty DisplayBackColorProperty = BindableProperty.Create(nameof(DisplayBackColor),
                                                                                             typeof(Color),
                                                                                             typeof(DisplayItem),
                                                                                             defaultValue: Colors.Wheat,
                                                                                             propertyChanged: null,
                                                                                             propertyChanging: null);
  /// <summary>
  /// Uses the same default as the background color, so the two match until either one is set.
  /// </summary>
  public static readonly BindableProperty DisplayBorderColorProperty = BindableProperty.Create(nameof(DisplayBorderColor),
                                                                                               typeof(Color),
                                                                                               typeof(DisplayItem),
                                                                                               defaultValue: Colors.Wheat,
                                                                                               propertyChanged: null,
                                                                                               propertyChanging: null);
  /// <summary>
  /// Color.FromArgb parses the hex string once in the static initializer; every instance that never
  /// sets this property reads that same parsed color.
  /// </summary>
  public static readonly BindableProperty DisplayTextColorProperty = BindableProperty.Create(nameof(DisplayTextColor),
                                                                                             typeof(Color),
                                                                                             typeof(DisplayItem),
                                                                                             defaultValue: Color.FromArgb("#EACE09"),
                                                                                             propertyChanged: null,
                                                                                             propertyChanging: null);
  /// <summary>
  /// Has a different default from the text color, so title text and value text can start out in
  /// different colors without any setup.
  /// </summary>
  public static readonly BindableProperty DisplayValueColorProperty = BindableProperty.Create(nameof(DisplayValueColor),
                                                                                              typeof(Color),
                                                                                              typeof(DisplayItem),
                                                                                              defaultValue: Color.FromArgb("#F9EA76"),
                                                                                              propertyChanged: null,
                                                                                              propertyChanging: null);
  /// <summary>
  /// Font sizes are typed as string, not double, with a default of "14". The class does no parsing
  /// or validation, so any text, numeric or not, is stored as given.
  /// </summary>
  public static readonly BindableProperty DisplayTitleFontSizeProperty = BindableProperty.Create(nameof(DisplayTitleFontSize),
                                                                                                 typeof(string),
                                                                                                 typeof(DisplayItem),
                                                                                                 defaultValue: "14",
                                                                                                 propertyChanged: null,
                                                                                                 propertyChanging: null);
  /// <summary>
  /// Size for the first value line, separate from the title size so each can be changed alone.
  /// </summary>
  public static readonly BindableProperty DisplayValueFontSizeProperty = BindableProperty.Create(nameof(DisplayValueFontSize),
                                                                                                typeof(string),
                                                                                                typeof(DisplayItem),
                                                                                                defaultValue: "14",
                                                                                                propertyChanged: null,
                                                                                                propertyChanging: null);
  /// <summary>
  /// Size for the second value line; it defaults to the same "14" as the others until set.
  /// </summary>
  public static readonly BindableProperty DisplayValue2FontSizeProperty = BindableProperty.Create(nameof(DisplayValue2FontSize),
                                                                                                 typeof(string),
                                                                                                 typeof(DisplayItem),
                                                                                                 defaultValue: "14",
                                                                                                 propertyChanged: null,
                                                                                                 propertyChanging: null);
  /// <summary>
  /// Size for the third value line; like the other sizes it is kept as text.
  /// </summary>
  public static readonly BindableProperty DisplayValue3FontSizeProperty = BindableProperty.Create(nameof(DisplayValue3FontSize),
                                                                                                 typeof(string),
                                                                                                 typeof(DisplayItem),
                                                                                                 defaultValue: "14",
                                                                                                 propertyChanged: null,
                                                                                                 propertyChanging: null);

  /// <summary>
  /// Boolean flag defaulting to false. With no callback, toggling it only changes the stored value
  /// and notifies anything bound to it.
  /// </summary>
  public static readonly BindableProperty ShowTimerProperty = BindableProperty.Create(nameof(ShowTimer),
                                                                                                 typeof(bool),
                                                                                                 typeof(DisplayItem),
                                                                                                 defaultValue: false,
                                                                                                 propertyChanged: null,
                                                                                                 propertyChanging: null);

  /// <summary>
  /// Keep these setters free of logic. A XAML binding writes through SetValue on the
  /// BindableProperty directly, not through this setter, so code added here would not run for bound
  /// updates. A propertyChanged callback on the registration is the place for reactions.
  /// </summary>
  public string DisplayTitle { get => (string)GetValue(DisplayTitleProperty); set { SetValue(DisplayTitleProperty, value); } }
  public string DisplayValue { get => (string)GetValue(DisplayValueProperty); set { SetValue(DisplayValueProperty, value); } }
  public string DisplayValue2 { get => (string)GetValue(DisplayValue2Property); set { SetValue(DisplayValue2Property, value); } }
  public string DisplayValue3 { get => (string)GetValue(DisplayValue3Property); set { SetValue(DisplayValue3Property, value); } }
  /// <summary>
  /// Unboxing to int cannot see null here, because the property is typed int and defaults to 0.
  /// </summary>
  public int ThirdRowHeight { get => (int)GetValue(ThirdRowHeightProperty); set { SetValue(ThirdRowHeightProperty, value); } }
  public int FourthRowHeight { get => (int)GetValue(FourthRowHeightProperty); set { SetValue(FourthRowHeightProperty, value); } }
  /// <summary>
  /// Color getters cast the stored object back; until set they return the shared default instances
  /// registered above.
  /// </summary>
  public Color DisplayBackColor { get => (Color)GetValue(DisplayBackColorProperty); set { SetValue(DisplayBackColorProperty, value); } }
  public Color DisplayBorderColor { get => (Color)GetValue(DisplayBorderColorProperty); set { SetValue(DisplayBorderColorProperty, value); } }
  public Color DisplayTextColor { get => (Color)GetValue(DisplayTextColorProperty); set { SetValue(DisplayTextColorProperty, value); } }
  public Color DisplayValueColor { get => (Color)GetValue(DisplayValueColorProperty); set { SetValue(DisplayValueColorProperty, value); } }
  /// <summary>
  /// Returns "14" until changed; callers that need a number must convert the string themselves.
  /// </summary>
  public string DisplayTitleFontSize { get => (string)GetValue(DisplayTitleFontSizeProperty); set { SetValue(DisplayTitleFontSizeProperty, value); } }
  public string DisplayValueFontSize { get => (string)GetValue(DisplayValueFontSizeProperty); set { SetValue(DisplayValueFontSizeProperty, value); } }
  public string DisplayValue2FontSize { get => (string)GetValue(DisplayValue2FontSizeProperty); set { SetValue(DisplayValue2FontSizeProperty, value); } }
  public string DisplayValue3FontSize { get => (string)GetValue(DisplayValue3FontSizeProperty); set { SetValue(DisplayValue3FontSizeProperty, value); } }
  /// <summary>
  /// Unboxing to bool is sound for the same reason as the int heights: the type is bool and the
  /// default is false.
  /// </summary>
  public bool ShowTimer { get => (bool)GetValue(ShowTimerProperty); set { SetValue(ShowTimerProperty, value); } }
  /// <summary>
  /// Property defaults come from the static registrations, so they are readable before
  /// InitializeComponent runs. Elements declared in markup, however, exist only after that call.
  /// </summary>
  public DisplayItem()
  {
    // Builds the visual tree and bindings declared in the matching markup for this partial class.
    // Removing the call would leave the view without its content.
    InitializeComponent();
  }
}
