using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Represents an authorization token response from the CosmoLex service.
/// </summary>
public record TokenResponseJson : JsonBase
{
    /// <summary>
    /// Gets or initializes the authorization token.
    /// </summary>
    /// <remarks>
    /// Note that this is a sensitive security token, and should therefore be protected accordingly to
    /// ensure that only intended recipients are able to read this information.
    /// </remarks>
	public string Token { get; init; } = null!;
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Token.IsNotBlank() ? "***" : null);
}
