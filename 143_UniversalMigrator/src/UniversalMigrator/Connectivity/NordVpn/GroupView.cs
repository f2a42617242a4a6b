/*
 * Defines a server group view carrying a title and a group identifier.
 */
namespace UniversalMigrator.Connectivity.NordVpn;


public record GroupView : ViewBase
{
    public required String Title { get; init; }

    public required GroupJsonIdentifier Identifier { get; init; }
};
