/*
 * Holds the fixed resolutions used to convert between scanned-image units and PDF points, at 72
 * per inch.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

public static class DorbevioSettings
{
	public static System.Int32 ImageDpi { get; } = 300;
	public static System.Int32 ImagePpi { get; } = 96;
	public static System.Int32 PdfPpi { get; } = 72;

	public static System.Double DpiToPpi(
		System.Double DPI)
	{
		// Example: 300 DPI gives 300 * 72 / 300 = 72.
		System.Double ToReturn = DPI * DorbevioSettings.PdfPpi / DorbevioSettings.ImageDpi;
		return ToReturn;
	}

	public static System.Double PixelToPoint(
		System.Int64 Pixels)
	{
		// Example: 96 pixels give 96 * 72 / 96 = 72 points.
		System.Double ToReturn = (System.Double)Pixels * DorbevioSettings.PdfPpi / DorbevioSettings.ImagePpi;
		return ToReturn;
	}
}
