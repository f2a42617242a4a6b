/*
 * Gives the user agent the friendly output name "Users". No other agent type has an entry here.
 */
namespace UniversalMigrator.Extract.Tabs3Billing;

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>
        {
            { typeof(Tabs3Billing.Agents.UserAgent), "Users" },
        };
    }
}
