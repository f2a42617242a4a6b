using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Json for an error response
/// </summary>
public record ErrorJson : JsonRecord
{
    /// <summary>
    /// Detailed error information 
    /// </summary>
    public string? Developer_Message { get; init; }
    /// <summary>
    /// User friendly error message
    /// </summary>
    public string? Error { get; init; }
    /// <summary>
    /// Helpful link that may resolve the error
    /// </summary>
    public string? Link { get; init; }
    /// <summary>
    /// Http code for error, but code also shares class 400
    /// </summary>
    public long? Error_Code { get; init; }

    /// <summary>
    /// Debugger view shows the code as the type and the user friendly message as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                       .Type.Add(Error_Code)
                       .Data.Add(Error);
}
