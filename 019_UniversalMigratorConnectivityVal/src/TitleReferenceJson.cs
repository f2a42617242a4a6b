using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Title reference keyed by a string; its only field is Title, which is non-nullable here but is
/// not checked.
/// </summary>
public record TitleReferenceJson : System.Text.Json.JsonRecord<string>
{
    /// <summary>
    /// Gets or initializes the title.
    /// </summary>
    /// <value>
    /// The title.
    /// </value>
    [JsonPropertyName( "Title" )]
    public string Title { get; init; }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder( System.DisplayBuilder Builder )
    {
        // The base display comes first and the title is added as its data, so debugger views show
        // the key and then the title.
        return base.GetDebuggerDisplayBuilder( Builder )
            .Data.Add( Title );
    }
}
