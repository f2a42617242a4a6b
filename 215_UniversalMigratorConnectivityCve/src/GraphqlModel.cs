using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Encapsulates data about a GraphQL request.
/// </summary>
public record GraphqlRequestJson : JsonRecord
{
    /// <summary>
    /// The GraphQL string.
    /// </summary>
    [JsonPropertyName("query")]
    public required string Query { get; init; }

    /// <summary>
    /// The optional name of the operation being performed.
    /// </summary>
    [JsonPropertyName("operationName")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? OperationName { get; init; }

    /// <summary>
    /// The optional variables to use with this query.
    /// </summary>
    [JsonPropertyName("variables")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public object? Variables { get; init; }
}

/// <summary>
/// Encapsulates data about a graphql response.
/// </summary>
/// <typeparam name="TData">The root <c>data</c> type.</typeparam>
public record GraphqlResponseJson<TData> : GraphqlResponseJson
{
    /// <summary>
    /// The root data.
    /// </summary>
    public TData? Data { get; init; }
}

/// <summary>
/// Encapsulates shared data about a graphql response.
/// </summary>
public record GraphqlResponseJson : JsonRecord
{
    /// <summary>
    /// The optional array of this response's errors.
    /// </summary>
    public ImmutableArray<GraphqlResponseJsonError>? Errors { get; init; }
}

/// <summary>
/// Encapsulates data about a graphql response error.
/// </summary>
public record GraphqlResponseJsonError : JsonRecord
{
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        // Adds the message to the debugger display so an error list can be read in the debugger
        // without expanding each item.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Message);
    }

    /// <summary>
    /// The error message.
    /// </summary>
    public string? Message { get; init; }

    /// <summary>
    /// The error extensions.
    /// </summary>
    public GraphqlResponseJsonErrorExtension? Extensions { get; init; }
}

/// <summary>
/// Encapsulates data about a graphql response error extensions object.
/// </summary>
public record GraphqlResponseJsonErrorExtension : JsonRecord
{
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        // Shows the extension code in the debugger display next to the error.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Code);
    }

    /// <summary>
    /// The error code.
    /// </summary>
    public string? Code { get; init; }
}

/// <summary>
/// An exception to throw in case a graphql response contains an error.
/// </summary>
public class GraphqlApiException : ApiException
{
    /// <summary>
    /// The error.
    /// </summary>
    public GraphqlResponseJsonError Error { get; }

    /// <summary>
    /// Creates a new exception for the provided error.
    /// </summary>
    /// <param name="Error">The error to handle.</param>
    /// <param name="InnerException">An optional inner exception.</param>
    public GraphqlApiException(
        GraphqlResponseJsonError Error,
        Exception? InnerException = default)
        : base(Error.Message, InnerException)
    {
        // Kept whole so handlers can read Extensions.Code as well as the message passed to the
        // base exception.
        this.Error = Error;
    }
}
