/*
 * Rotation settings: a base interval and a random extra offset, each one hour by default.
 */
using UniversalMigrator.Agents;


namespace UniversalMigrator.Utilities.NordVpn;

public record Rotate_Ip_Addresses : Activate_Agent
{

    public TimeSpan Rotate_Base { get; init; } = AgentDefaults.Rotate_Base;
    public TimeSpan Ratate_Offset { get; init; } = AgentDefaults.Rotate_Offset;
}
