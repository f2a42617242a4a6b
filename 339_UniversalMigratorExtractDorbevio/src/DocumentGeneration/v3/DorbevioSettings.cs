/*
 * Holds fixed resolution constants and converts values between them by simple ratios.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

public static class DorbevioSettings
{
    public static int ImageDpi { get; } = 300;

    public static int ImagePpi { get; } = 96;

    public static int PdfPpi { get; } = 72;

    public static double DpiToPpi(double DPI)
    {
        return ((double)DPI) * PdfPpi / ImageDpi;
    }

    public static double PixelToPoint(long Pixels)
    {
        // For example, 96 pixels become 96 * 72 / 96 = 72 points.
        return (double)Pixels * PdfPpi / ImagePpi;
    }
}
