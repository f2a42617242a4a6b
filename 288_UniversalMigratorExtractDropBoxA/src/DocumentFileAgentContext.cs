/*
 * Holds an API client alongside arbitrary content, and defines its own text form, hash and
 * equality. ToString writes two table strings, then the members, then a closing brace.
 * PrintMembers adds the client and the content after whatever the base record printed. The client
 * is left out of JSON but still takes part in printing, hashing and equality.
 */
using System.Text;
using System.Text.Json.Serialization;
using App.Strings;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Extract.DropBox.Agents;

internal record DocumentFileAgentContext(ApiClient ApiClient) : DisplayRecord
{
    [JsonIgnore]
		public ApiClient ApiClient
		{
			get;
			init;
		} = ApiClient;

    public required object Content { get; init; }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(StringTable.GetText18());
        stringBuilder.Append(StringTable.GetText3());
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base record wrote members of its own, so the output
        // never starts with a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(StringTable.GetText4());
        }
        builder.Append(StringTable.GetText19());
        builder.Append((object?)ApiClient);
        builder.Append(StringTable.GetText20());
        builder.Append((object?)Content);
        return true;
    }

    public override int GetHashCode()
    {
        // Folds the base hash, the client and the content together with a repeated
        // multiply-and-add; overflow wraps rather than throwing in the default unchecked context,
        // and a null Content contributes 0.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<ApiClient>.Default.GetHashCode(ApiClient)) * -1521134295 + EqualityComparer<object>.Default.GetHashCode(Content);
    }

    public virtual bool Equals(DocumentFileAgentContext? other)
    {
        // A reference match returns true at once; otherwise the base part, the client and the
        // content must all compare equal.
        return (object)this == other || (base.Equals((DisplayRecord?)other) && EqualityComparer<ApiClient>.Default.Equals(ApiClient, other!.ApiClient) && EqualityComparer<object>.Default.Equals(Content, other!.Content));
    }
}
