using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>Represents the Universal Migrator JSON error document model.</summary>
public record ResponseJsonError : JsonRecord
{
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Error_Name)
            .Data.Add(Error_Msg);

    /// <summary>Gets the <c>error_msg</c> JSON text value.</summary>
    public string Error_Msg { get; init; }

    /// <summary>Gets the <c>error_name</c> JSON text value.</summary>
    public string Error_Name { get; init; }

    /// <summary>Gets the <c>error_path</c> JSON text value.</summary>
    public string Error_Path { get; init; }
}
