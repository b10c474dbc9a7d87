using System;
using System.Globalization;
using System.Windows.Data;

namespace BTSBusinessControls.Converters
{
    /// <summary>
    /// True where the bound value equals the parameter: checks the radio button of the current
    /// choice.
    /// </summary>
    public class EqualsToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
