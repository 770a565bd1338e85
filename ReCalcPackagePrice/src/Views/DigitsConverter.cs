using System;
using System.Globalization;
using System.Windows.Data;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// values[0] is a number or a number string, values[1] the count of decimals to show. Anything
    /// that is not a number is shown as it is (null shows nothing).
    /// </summary>
    public class DigitsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            decimal number;
            if (values[1] is int && decimal.TryParse(System.Convert.ToString(values[0]), out number))
                return number.ToString("N" + values[1]);
            return values[0] as string;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
