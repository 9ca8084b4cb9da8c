using System;

namespace HumidityCalculator
{
	/// <summary>
	/// Input check and temperature conversions used by the forms.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// true exactly when Convert.ToDouble accepts the text
		/// </summary>
		public static bool IsNumeric(string value)
		{
			double d;
			return double.TryParse(value, out d);
		}

		/// <summary>
		/// degrees Fahrenheit to Celsius
		/// </summary>
		public static double FtoC(double f)
		{
			return (f - 32) * 5 / 9;
		}

		/// <summary>
		/// degrees Celsius to Fahrenheit
		/// </summary>
		public static double CtoF(double c)
		{
			return (c * 9 / 5) + 32;
		}
	}
}
