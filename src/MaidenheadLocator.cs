using System;
using System.Text.RegularExpressions;

namespace AmateurRadioLog
{
	/// <summary>
	/// Distances between Maidenhead locators such as JO31AB.
	/// </summary>
	public static class MaidenheadLocator
	{
		private const double EarthRadius = 6371;

		/// <summary>
		/// Returns the great-circle distance in km between the centres of the two subsquares.
		/// Throws FormatException when a locator is empty, incomplete or invalid.
		/// </summary>
		public static double Distance(string locator1, string locator2)
		{
			double lat1, lon1, lat2, lon2;
			ToCoordinates(locator1, out lat1, out lon1);
			ToCoordinates(locator2, out lat2, out lon2);
			double a = Math.Pow(Math.Sin((lat2 - lat1) / 2), 2) +
				Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((lon2 - lon1) / 2), 2);
			return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
		}

		/// <summary>
		/// Gives the centre of the locator's subsquare in radians.
		/// </summary>
		private static void ToCoordinates(string locator, out double lat, out double lon)
		{
			locator = (locator ?? "").ToUpper();
			if (!Regex.IsMatch(locator, @"^[A-R]{2}[0-9]{2}[A-X]{2}$"))
				throw new FormatException("Ungültiger Locator: " + locator);
			double lonDeg = (locator[0] - 'A') * 20 + (locator[2] - '0') * 2 + (locator[4] - 'A' + 0.5) / 12 - 180;
			double latDeg = (locator[1] - 'A') * 10 + (locator[3] - '0') + (locator[5] - 'A' + 0.5) / 24 - 90;
			lat = latDeg * Math.PI / 180;
			lon = lonDeg * Math.PI / 180;
		}
	}
}
