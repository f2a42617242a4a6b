/*
 * Base record for command payloads: its content is exposed as an ExpandoObject that derived
 * records extend by overriding GetNextContent, starting from an empty object.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

public record CommandBase : DisplayRecord, ICustomContent<ExpandoObject>
{
    object? ICustomContent<ExpandoObject>.GetNextContent()
        => GetNextContent();

    protected virtual ExpandoObject GetNextContent()
        => new();

    protected static string CoalesceString(string? Input)
        => Input.Coalesce();
}
