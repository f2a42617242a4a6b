/*
 * Error response body pairing a summary string with a tagged error record.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public record ErrorJson : JsonRecord
{
    /// <summary>
    /// default! leaves this null until set.
    /// </summary>
    public string Error_Summary
    {
        get;
        init;
    } = default!;

    /// <summary>
    /// Holds the error kind in its Tag string.
    /// </summary>
    public ErrorJsonError Error
    {
        get;
        init;
    } = default!;
}
