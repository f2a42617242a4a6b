/*
 * Models the API response envelope: an optional error, an optional total count and paging cursor,
 * and a generic Data payload with list variants. ErrorJson can nest further ErrorJson messages.
 * ErrorJsons.FromCode turns a bare error code into an ErrorJson whose message depends on that
 * code.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record ResponseJson : JsonRecord
{
    public ErrorJson? Error { get; init; }

    public long? Total_Count { get; init; }

    public string? Cursor { get; init; }
}

public record ResponseJson<TData> : ResponseJson
{
    public TData Data { get; init; }
}

public record ErrorJson : JsonRecord
{
    public string Code { get; init; }

    public string Code_Message { get; init; }

    public string Detailed_Error_Message { get; init; }

    public string Dms_Version { get; init; }

    public string Function { get; init; }

    public string Field { get; init; }

    public ImmutableArray<ErrorJson>? Messages { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Detailed_Error_Message)
        .Postfix.Add([Code, Code_Message]);
}

public static partial class ErrorJsons
{
    /// <summary>
    /// Returns null for a blank code. Any other code is upper-cased before the comparison, so
    /// "access_denied" and "Access_Denied" both match ACCESS_DENIED and get the access message.
    /// Every other code gets the generic message with the original code appended.
    /// </summary>
    public static ErrorJson? FromCode(string? Code)
    {
        ErrorJson? result = null;
        if (Code.IsNotBlank())
        {
            result = new ErrorJson
            {
                Code            = Code,
                Code_Message    = (Code?.ToUpperInvariant() == ACCESS_DENIED)
                    ? NEW_REPO_ACCESS_ERROR_MSG
                    : NEW_REPO_OTHER_ERROR_MSG + Code
            };
        }

        return result;
    }
}

/// <summary>
/// Data is a nullable array, so a response without a list can leave it null instead of empty.
/// </summary>
public record ResponseListJson<TData> : ResponseJson<ImmutableArray<TData>?>
{ }

public record ResultResponseListJson<TData> : ResponseJson<ResultJson<ImmutableArray<TData>?>>
{ }

public record ResultJson : JsonRecord
{ }
