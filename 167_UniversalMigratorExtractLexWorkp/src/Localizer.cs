/*
 * Gives three agent types friendly display names for output, each taken from the FriendlyName of
 * that agent's own localization resource.
 */
namespace UniversalMigrator.Extract.LexWorkplace;
using static Translations.Namespaces;

class Localizer : OutputLocalizer
{

    /// <summary>
    /// Other agent types get no entry here.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        { typeof(ApiClientAuthenticationAgent), T<AuthLocalization>().Value.FriendlyName },
        { typeof(ApiClientInfoAgent), T<InfoLocalization>().Value.FriendlyName },
        { typeof(GroupUserAgent), T<GroupLocalization>().Value.FriendlyName }
    };
}
