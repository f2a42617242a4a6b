namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// Display names of the engine's routines (agents), given by the Localizer.
/// </summary>
internal static class Routines
{
    public static RoutineTranslations RoutineTranslationsInstance { get; } = new();

    internal sealed class RoutineTranslations
    {
        public string API_CLIENT_AUTHENTICATION => "API Client Authentication";

        public string API_CLIENT_INFO => "API Client Information";

        public string USER => "Users";
    }
}
