/*
 * Builds the content for a command that adds or removes members of a library group. The two static
 * mappers turn the Action and Data_Type values into text, and Data carries a nullable immutable
 * array of strings.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryGroupMemberCommand
    : CommandBase
{
    public Optional<LibraryGroupMemberCommandAction> Action
    { get; init; } = new();

    public Optional<LibraryGroupMemberCommandDataType> Data_Type
    { get; init; } = new();

    public Optional<ImmutableArray<string>?> Data
    { get; init; } = new();

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
        .AddProperty(Action, Text.Action, GetActionValue)
        .AddProperty(Data_Type, Text.DataType, GetTypeValue, true)
        .AddCustom(Data, Text.Data);

    /// <summary>
    /// Delete maps to Text.DeleteValue, and every other action falls through to Text.AddValue.
    /// </summary>
    protected static string GetActionValue(LibraryGroupMemberCommandAction Input)
    {
        switch (Input)
        {
            case LibraryGroupMemberCommandAction.Delete: return Text.DeleteValue;
            default: return Text.AddValue;
        }
    }

    protected static string GetTypeValue(LibraryGroupMemberCommandDataType Input)
        => Text.UsersValue;
}
