using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>Represents the Universal Migrator JSON warning document model.</summary>
public record ResponseJsonWarning : JsonRecord
{
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Warning_Name)
            .Data.Add(Warning_Msg);

    /// <summary>Gets the <c>warning_msg</c> JSON text value.</summary>
    public string Warning_Msg { get; init; }

    /// <summary>Gets the <c>warning_name</c> JSON text value.</summary>
    public string Warning_Name { get; init; }
}
