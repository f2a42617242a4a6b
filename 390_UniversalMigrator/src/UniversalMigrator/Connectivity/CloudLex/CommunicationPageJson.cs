/*
 * Holds one page of mail records read from JSON under the key "mails", and builds its own text
 * form. ToString wraps the text from PrintMembers in "CommunicationPageJson { ... }", and
 * PrintMembers adds the base members before the mails.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record CommunicationPageJson : JsonRecord
{
    #region Instance values
#pragma warning disable CA5394
    [JsonPropertyName("mails")]
    public ImmutableArray<CommunicationJson>? Mails { get; init; }
#pragma warning restore CA5394
    #endregion
    #region DisplayRecord

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();

        stringBuilder.Append(nameof(CommunicationPageJson));
        stringBuilder.Append(" { ");

        // PrintMembers always returns true here, so a space is always added before the closing
        // brace.
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // If Mails is null, Nullable<T>.ToString gives an empty string, so nothing follows the
        // separator. The output is then "CommunicationPageJson { <base>,  }".
        builder.Append(this.Mails.ToString());
        return true;
    }

    #endregion
}
