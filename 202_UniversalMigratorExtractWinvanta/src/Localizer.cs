/*
 * Gives the user agent the display name "Users" in output.
 */
namespace UniversalMigrator.Extract.Winvantage;

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>
        {
            { typeof(Agents.UserAgent), "Users"}
        };
    }
}
