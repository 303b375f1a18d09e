/*
 * Combines several bound values with a logical OR for a MultiBinding and works one way only.
 * Values that are still DependencyProperty.UnsetValue are skipped.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ValmeMex.Windows.Data
{
	public class BooleanOrConverter : IMultiValueConverter
	{
		public BooleanOrConverter()
		{
		}
		
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or empty values array throws rather than returning false.
			if (values == null || values.Length == 0)
			{
				throw new ArgumentException(StringResolver.LookupString(-346971713));
			}
			bool returnValue = false;
			foreach (object value in values)
			{
				// [true, Unset] gives true and [Unset, Unset] gives false; any other non-bool
				// value throws.
				if (value != DependencyProperty.UnsetValue)
				{
					if (!(value is bool))
					{
						throw new ArgumentException(StringResolver.LookupString(-346971654));
					}
					returnValue = (returnValue || (bool)value);
				}
			}
			return returnValue;
		}
		
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
