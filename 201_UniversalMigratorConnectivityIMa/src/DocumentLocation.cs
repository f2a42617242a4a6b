/*
 * Models where a document or folder sits as a chain of profile summaries from root to direct
 * parent, and builds these records from API path lists.
 */
using System.Text;
namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentLocationJson : JsonRecord<string>
{
    protected override Type EqualityContract => typeof(DocumentLocationJson);

    public required ProfileSummaryJson Root { get; init; }

    public required ProfileSummaryJson DirectParent { get; init; }

    public ImmutableArray<ProfileSummaryJson> FullPath { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddPath(FullPath.Select(x => x.Name).ToArray());

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        // Gives output shaped like "DocumentLocationJson { members }".
        builder.Append($"{nameof(DocumentLocationJson)} {{");

        if (PrintMembers(builder))
        {
            // PrintMembers here always returns true, so the space before the closing brace is
            // always added.
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            // The ", " separator is added only when the base record printed members of its own.
            builder.Append(", ");
        }

        builder.Append($"{nameof(Root)} = ");
        builder.Append((object?)Root);
        builder.Append($", {nameof(DirectParent)} = ");
        builder.Append((object?)DirectParent);
        builder.Append($", {nameof(FullPath)} = ");
        builder.Append(FullPath.ToString());

        return true;
    }
}
internal static class DocumentLocationJsons
{
    public static DocumentLocationJson Convert(string Id, ImmutableArray<ProfileSummaryJson>? Value)
    {
        // A null input becomes an empty path. For a path [A, B, C], Root is A and DirectParent is
        // C; a single-entry path makes both A; an empty path leaves both null despite the required
        // members.
        ImmutableArray<ProfileSummaryJson> paths = [.. Value.EmptyIfNull()];

        ProfileSummaryJson? root = paths.FirstOrDefault();

        ProfileSummaryJson? directParent = paths.LastOrDefault();

        return new DocumentLocationJson
        {
            Id = Id,
            Root = root!,
            DirectParent = directParent!,
            FullPath = paths
        };
    }

    /// <summary>
    /// Each inner array in the response becomes one location under the same Id, and a null response
    /// or Data gives an empty result.
    /// </summary>
    public static ImmutableArray<DocumentLocationJson> Convert(string Id, ResponseListJson<ImmutableArray<ProfileSummaryJson>>? Values) => [.. (Values?.Data).EmptyIfNull().Select(x => Convert(Id, x))];
}
