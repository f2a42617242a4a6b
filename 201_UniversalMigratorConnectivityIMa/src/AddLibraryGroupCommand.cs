/*
 * Builds the content for a command that creates a library group. Each attribute is an init-only
 * Optional property initialised with new(), so callers can leave it out of an object initializer.
 * GetNextContent adds the attributes to the ExpandoObject that CommandBase produces.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record AddLibraryGroupCommand
    : CommandBase
{
    public Optional<string> Id
    { get; init; } = new();

    public Optional<bool> Enabled
    { get; init; } = new();

    public Optional<string> Full_Name
    { get; init; } = new();

    public Optional<string> Distinguished_Name
    { get; init; } = new();

    public Optional<string> Group_Domain
    { get; init; } = new();

    public Optional<long> Group_Nos
    { get; init; } = new();

    public Optional<bool> Is_External
    { get; init; } = new();

    public Optional<long> SSID
    { get; init; } = new();

    public Optional<string> Sync_Id
    { get; init; } = new();

    /// <summary>
    /// Starts from the base class content and adds each attribute under its Text key, with one
    /// AddCustom call per entry in the order listed.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
        .AddCustom(Id, Text.Id)
        .AddCustom(Enabled, Text.Enabled)
        .AddCustom(Full_Name, Text.FullName)
        .AddCustom(Distinguished_Name, Text.DistinguishedName)
        .AddCustom(Group_Domain, Text.GroupDomain)
        .AddCustom(Group_Nos, Text.GroupNos)
        .AddCustom(Is_External, Text.IsExternal)
        .AddCustom(SSID, Text.SSID)
        .AddCustom(Is_External, Text.IsExternal)
        .AddCustom(Sync_Id, Text.SyncId);
}
