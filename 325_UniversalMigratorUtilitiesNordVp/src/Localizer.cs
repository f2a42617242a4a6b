/*
 * Gives the rotation agent the readable output name "Rotate Ip Addresses".
 */
namespace UniversalMigrator.Utilities.NordVpn;

using Agents;

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, String> CreateFriendlyTypeNames() => new Dictionary<Type, String>
    {
        { typeof(IpAddressRotationAgent), "Rotate Ip Addresses" },
    };
}
