/*
 * Holds the current culture's decimal separator, and the other one of "." and ",".
 */
using System.Globalization;

public static class Global
{
	public static string decSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
	/// <summary>
	/// If the culture uses ".", this is ","; for any other separator it is ".".
	/// </summary>
	public static string oldDecSeparator = decSeparator == "." ? "," : ".";
}
