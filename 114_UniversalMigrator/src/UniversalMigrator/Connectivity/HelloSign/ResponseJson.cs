using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>Represents the Universal Migrator JSON response document model.</summary>
public record ResponseJson : JsonRecord
{
    /// <summary>Gets the <c>error</c> <see cref="ResponseJsonError"/> JSON object value.</summary>
    [JsonPropertyName("error")]
    public ResponseJsonError Error { get; init; } = default!;

    /// <summary>Gets the <c>warnings</c> <see cref="ResponseJsonWarning"/> JSON value array.</summary>
    [JsonPropertyName("warnings")]
    public ImmutableArray<ResponseJsonWarning>? Warnings { get; init; }

    /// <summary>Gets the <c>list_info</c> <see cref="ResponseJsonPage"/> JSON object value.</summary>
    [JsonPropertyName("list_info")]
    public ResponseJsonPage? Paging { get; init; }

    /// <summary>Gets the <c>account</c> <see cref="UserJson"/> JSON object value.</summary>
    [JsonPropertyName("account")]
    public UserJson? Account { get; init; }

    /// <summary>Gets the <c>signature_request</c> <see cref="SignatureRequestJson"/> JSON object value.</summary>
    [JsonPropertyName("signature_request")]
    public SignatureRequestJson? SignatureRequest { get; init; }

    /// <summary>Gets the <c>team</c> <see cref="TeamJson"/> JSON object value.</summary>
    [JsonPropertyName("team")]
    public TeamJson? Team { get; init; }

    /// <summary>Gets the <c>template</c> <see cref="TemplateJson"/> JSON object value.</summary>
    [JsonPropertyName("template")]
    public TemplateJson? Template { get; init; }

    /// <summary>Gets the <c>signature_requests</c> <see cref="SignatureRequestJson"/> JSON value array.</summary>
    [JsonPropertyName("signature_requests")]
    public ImmutableArray<SignatureRequestJson>? SignatureRequests { get; init; }

    /// <summary>Gets the <c>members</c> <see cref="TeamMemberJson"/> JSON value array.</summary>
    [JsonPropertyName("members")]
    public ImmutableArray<TeamMemberJson>? TeamMembers { get; init; }

    /// <summary>Gets the <c>templates</c> <see cref="TemplateJson"/> JSON value array.</summary>
    [JsonPropertyName("templates")]
    public ImmutableArray<TemplateJson>? Templates { get; init; }
}

/// <summary>
/// Helpers that read the returned record or records of a requested kind from a response, whatever
/// property holds them.
/// </summary>
public static class ResponseJsonExtensions
{
    /// <summary>
    /// Gives the first matching record in the order the properties are scanned, or the default of
    /// TJson when none match.
    /// </summary>
    public static TJson? FirstOrDefault<TJson>(this ResponseJson This)
        => This.ToImmutableArray<TJson>().FirstOrDefault();

    /// <summary>
    /// Collects every returned record assignable to TJson, from single-record properties and array
    /// properties alike, into one array.
    /// </summary>
    public static ImmutableArray<TJson> ToImmutableArray<TJson>(this ResponseJson This)
    {
        var Result = new List<TJson>();
        // Array properties are boxed here, so a null nullable array becomes null and matches
        // neither test below; a null response yields an empty result.
        var Values = new object?[]
            {
                This?.Account,
                This?.Team,
                This?.Template,
                This?.SignatureRequest,
                This?.SignatureRequests,
                This?.TeamMembers,
                This?.Templates,
            };

        // Order follows the list above, so single records come before array items.
        foreach (var Value in Values)
        {
            // A single record is tested before collections, so a value that is both TJson and a
            // sequence of TJson is added once, as itself.
            if (Value is TJson TJsonValue)
                Result.Add(TJsonValue);
            else if (Value is IEnumerable<TJson> TJsonCollection)
                Result.AddRange(TJsonCollection);
        }

        return Result.ToImmutableArray();
    }
}
