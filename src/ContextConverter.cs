/*
 * Lets a grid column show one entry of a DataItem's Values list, picked by the integer converter
 * parameter; converting back throws, so the binding can only be one-way.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace SilverlightApplication163
{
    public class ContextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, parameter 3 returns the fourth stored number.
            return (value as DataItem).Values[(int)parameter];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        } 
    }
}
