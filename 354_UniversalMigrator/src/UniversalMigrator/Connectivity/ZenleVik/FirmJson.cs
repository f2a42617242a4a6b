/*
 * Immutable record for a firm's name and URL, built on JsonBase<string>.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.JsonSerializer;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record FirmJson : JsonBase<string>
{
    public string Name { get; init; }
    public string Url { get; init; }

    /// <summary>
    /// Starts from the base builder's output, then appends Name to its Data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
