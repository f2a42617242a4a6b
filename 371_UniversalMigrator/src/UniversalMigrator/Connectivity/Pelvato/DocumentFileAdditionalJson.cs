using System.Linq;
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Provides additional metadata or configuration for a document file
/// system operation.
/// </summary>
public record DocumentFileAdditionalJson : JsonRecord
{
    /// <summary>
    /// Gets the identifier of the provider associated with this instance.
    /// </summary>
    public string? ProviderId { get; init; }

    /// <summary>
    /// Gets the identifier of the form from which the data was originally
    /// created or imported.
    /// </summary>
    public string? SourceFormId { get; init; }

    /// <summary>
    /// Gets the identifier of the source associated with this instance.
    /// </summary>
    public string? SourceId { get; init; }

    /// <summary>
    /// Gets the identifier of the upstream interaction privder where the data was originally
    /// created or imported.
    /// </summary>
    public string? SourceProviderId { get; init; }

    #region Automatic

    /// <summary>
    /// This gives the same "Name { … }" form as the other records. Its members are the four source
    /// identifiers, which may all be null.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($$"""
            {{GetType().GetErrorName()}} {
            """);

        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return $$"""{{Builder}}""";
    }

    /// <summary>
    /// The order is ProviderId, SourceFormId, SourceId, SourceProviderId, and the hash below folds
    /// them in the same order.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($" ");
        builder.Append($$"""ProviderId = {{ProviderId}}""");
        builder.Append($$""", SourceFormId = {{SourceFormId}}""");
        builder.Append($$""", SourceId = {{SourceId}}""");
        builder.Append($$""", SourceProviderId = {{SourceProviderId}}""");
        return true;
    }

    /// <summary>
    /// This hash is part of DocumentFileItemJson's hash, so any change here also changes the file
    /// item hashes.
    /// </summary>
    public override int GetHashCode()
        => unchecked((((
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ProviderId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SourceFormId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SourceId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SourceProviderId));

    /// <summary>
    /// Equality also requires the exact runtime type, in addition to equal source identifiers.
    /// </summary>
    protected override Type EqualityContract
        => typeof(DocumentFileAdditionalJson);
    #endregion
};
