/*
 * Turns booleans into paint for UI bindings. BoolToColorConverter produces a diagonal three-stop
 * gradient brush, and StalePriceBoolToColorConverter produces a single solid color. Both work in
 * one direction only, and their ConvertBack throws NotSupportedException. CreateBackground is
 * public and static, so code can build the same brush without going through a binding.
 */
namespace JalveRix.Converters
{
    public class BoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws if the bound value is null or is not a boxed bool.
            return CreateBackground((bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static Brush CreateBackground(bool isGreen)
        {
            // Points (0,0) and (1,1) are relative to the painted element, so the gradient runs
            // diagonally from the top-left corner to the bottom-right corner.
            var brush = new LinearGradientBrush
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(1, 1),
            };

            // Each branch adds stops at offsets 0.3, 0.6 and 1. The area before offset 0.3 takes
            // the first stop's color unchanged.
            if (isGreen)
            {
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#BB4EC713"), Offset = 0.3f });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#644EC713"), Offset = 0.6f });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#554EC713"), Offset = 1f });
            }
            else
            {
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#BBD41A2F"), Offset = 0.3f });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#64D41A2F"), Offset = 0.6f });
                brush.GradientStops.Add(new GradientStop { Color = Color.FromArgb("#55D41A2F"), Offset = 1f });
            }
            return brush;
        }
    }

    public class StalePriceBoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws on null or on a non-bool value.
            if ((bool)value)
            {
                return Colors.DarkOrange;
            }
            else
            {
                return Color.FromArgb("#F9EA76");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
