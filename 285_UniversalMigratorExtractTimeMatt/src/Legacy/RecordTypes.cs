/*
 * Gives the short text codes that tag each legacy record kind. Property uses a full word rather
 * than one letter, so code that compares these values must not assume single characters.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    internal static class RecordTypes
    {
        public static String Matter   { get; } = "M";
        public static String Activity { get; } = "A";
        public static String Contact  { get; } = "C";
        public static String Document { get; } = "D";

        public static String CalendarEntry { get; } = "P";

        public static String Mail  { get; } = "L";
        public static String Email { get; } = "S";

        public static String RelatedEntity { get; } = "N";
        public static String TaskEntry     { get; } = "T";

        public static String Property { get; } = "PROPERT";

        public static String BillingOption { get; } = "B";
    }
}
