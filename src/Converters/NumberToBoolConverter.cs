/*
 * Provides one-way display converters. An int becomes a threshold bool, and a long or a decimal
 * becomes an abbreviated string with a magnitude suffix. A price becomes a dollar string whose
 * precision depends on its size, two decimals are multiplied together, and a count of seconds
 * becomes days, hours and minutes. Each converter casts or parses its input directly and ignores
 * the culture and parameter arguments. Each ConvertBack throws NotSupportedException.
 */
namespace JalveRix.Converters
{
    public class NumberToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var num = (int)value;
            // Only 2 and above give true, so 0 and 1 both give false.
            return num > 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class NumberToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var num = (long)value;
            // The comparisons and divisions run in float and are then cast to decimal, which can
            // lose digits on large values. For example, 2500000 divided by 1000000f gives 2.5,
            // shown as "2.5 M". The thresholds are strict, so exactly 1000 falls through to the
            // plain format.
            if (num > 1000000000f)
            {
                return $"{(decimal)(num / 1000000000f):0.###} B";
            }
            else if (num > 1000000f)
            {
                return $"{(decimal)(num / 1000000f):0.###} M";
            }
            else if (num > 1000f)
            {
                return $"{(decimal)(num / 1000f):0.###} K";
            }
            // A long has no fraction, so this prints the whole number, for example "999".
            return $"{num:0.####}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class DecimalToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // TryParse reads the ToString text with the current culture. When parsing fails, num
            // stays 0 and the method returns "0".
            if (!decimal.TryParse(value.ToString(), out decimal num))
            {
                return $"{num:0.####}";
            }
            // The branches are tested from the largest threshold down, so the first one exceeded
            // wins. For example, 1234567 goes to the M branch, which divides by 1000000 to give
            // 1.234567, shown as "1.235 M". Negative numbers never exceed a threshold and print
            // plainly with up to four decimals.
            if (num > 1000000000000000000)
            {
                return $"{(num / 1000000000000000000):0.###} Qn";
            }
            else if (num > 1000000000000000)
            {
                return $"{(num / 1000000000000000):0.###} Qd";
            }
            else if (num > 1000000000000)
            {
                return $"{(num / 1000000000000):0.###} T";
            }
            else if (num > 1000000000)
            {
                return $"{(num / 1000000000):0.###} B";
            }
            else if (num > 1000000)
            {
                return $"{(num / 1000000):0.###} M";
            }
            else if (num > 1000)
            {
                return $"{(num / 1000):0.###} K";
            }
            return $"{num:0.####}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class PriceToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values below 1, including zero and negatives, show up to ten decimals, so
            // 0.000012345 becomes "$0.000012345". Values above 1000 show two decimals, and the
            // rest show four. Unparsable input returns "0.00" with no dollar sign.
            var res = double.TryParse(value.ToString(), out double num);
            if (res)
            {
                if (num < 1)
                {
                    return $"${num:0.##########}";
                }
                else if (num > 1000)
                {
                    return $"${num:0.##}";
                }
                return $"${num:0.####}";
            }
            return "0.00";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class PriceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both slots must hold boxed decimals, or the casts throw. The product is returned as
            // a decimal, not as a string.
            var num1 = (decimal)values[0];
            var num2 = (decimal)values[1];
            return (num1 * num2);
        }

        public object[] ConvertBack(object values, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class SecondsToStringConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Days counts whole days, Hours runs from 0 to 23 and Minutes from 0 to 59, and
            // leftover seconds are dropped. For example, 93784 seconds is 1 day, 2 hours, 3
            // minutes and 4 seconds, which becomes "1d 2h 3m".
            var result = TimeSpan.FromSeconds((long)value);
            return $"{result.Days}d {result.Hours}h {result.Minutes}m";
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
