using Framework;

namespace UniversalMigrator.Utilities.NordVpn.Agents;

using Option = Rotate_Ip_Addresses;
using Data = AnonymousRecord<DateTime>;

/// <summary>
/// The data is a DateTime record and the options are Rotate_Ip_Addresses.
/// </summary>
internal class IpAddressRotationAgent : Agent<Data, Option>
{
}
