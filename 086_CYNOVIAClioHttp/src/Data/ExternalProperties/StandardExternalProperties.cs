/*
 * Shared property definitions, created once each. The C# names differ from the stored names:
 * Created_At_Custom is stored as "Custom_Created_At", and Updated_At_Custom as
 * "Custom_Modified_At".
 */
namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    public static class StandardExternalProperties
    {
        public static DateTimeOffsetExternalPropertyDefinition Created_At_Custom { get; } = new("Custom_Created_At");

        public static DateTimeOffsetExternalPropertyDefinition Updated_At_Custom { get; } = new("Custom_Modified_At");

        public static StringExternalPropertyDefinition SHA1 { get; } = new("SHA1");

        public static StringExternalPropertyDefinition MessageId { get; } = new("MessageID");
    }
}
