/*
 * Shortens address strings for display in one-way bindings, keeping the first three and last four
 * characters joined by two dots.
 */
using System.Globalization;

namespace JalveRix.Converters
{
	public class ShortenedAddrConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var address = (string)value;
			// Example: "0x1234abcd" becomes "0x1..abcd"; strings of four characters or fewer are
			// returned unchanged.
			return address.Length <= 4 ? address : address.Substring(0, 3) + ".." + address[(address.Length -4)..];
		}

		public object ConvertBack(
			object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
