/*
 * Exposes four read-only identifier strings. Each is read once from the resources when the class
 * is first initialized, so the text lives in the resources rather than in code literals.
 */
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public static class ServerJsonSpecificationIdentifier
{
    public static string Unknown
    {
        get;
    } = Resources.ServerJsonSpecificationIdentifier_Unknown;

    public static string Version
    {
        get;
    } = Resources.ServerJsonSpecificationIdentifier_Version;

    public static string Virtual_Location
    {
        get;
    } = Resources.ServerJsonSpecificationIdentifier_VirtualLocation;

    public static string Entry_Location_Country_Code
    {
        get;
    } = Resources.ServerJsonSpecificationIdentifier_EntryLocationCountryCode;
}
