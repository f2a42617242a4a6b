/*
 * Exposes two fixed client-code strings as shared RegionalizedString values, each converted once
 * by AsText.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
    internal static class SpecialClientCodes
    {
        public static RegionalizedString Firm { get; } = "SUPER#$!".AsText();
        public static RegionalizedString Vendor { get; } = "VENDOR#$!".AsText();
    }
}
