/*
 * Generic record extending ProcessingItemFinished with a required Value of type T.
 */
using System.Text.Json.Serialization;
using System.Threading.Tasks.Dataflow;

namespace UniversalMigrator.Agents;

public record ProcessingItemFinished<T> : ProcessingItemFinished
{
    /// <summary>
    /// Callers must set it in the object initializer.
    /// </summary>
    public required T Value { get; init; }
}
