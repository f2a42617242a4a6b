using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Base for Json for all VimeoAPI
/// </summary>
public record JsonBase<T> : JsonRecord<T>
    where T : notnull
{
    /// <summary>
    /// Adds nothing to the display of the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
