/*
 * Gives the default file name for the update configuration.
 */
namespace UpdateFramework.Data
{
    public static class ConfigurationJsons
    {
        public static string DefaultFileName { get; } = "updateconfig.json";
    }
}
