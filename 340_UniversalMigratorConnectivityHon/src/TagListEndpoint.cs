/*
 * Lists tags with a single request: the whole array comes back at once and is then streamed to the
 * caller one tag at a time.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public class TagListEndpoint : GetListEndpoint<TagJson>
{
    protected override async global::System.Collections.Generic.IAsyncEnumerable<TagJson> ListInternalAsync(global::System.Threading.CancellationToken Token)
    {
        global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TagJson>> tags = await global::System.Threading.Tasks.AwaitExtensions.DefaultAwait(this.GetJsonAsync<global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TagJson>>>(HoneybookExtensions.aa.nr(), Token));
        // EmptyIfNull turns a null array into an empty sequence, so a null response yields no tags
        // instead of a null reference error.
        foreach (TagJson tag in global::System.Collections.Generic.EnumerableExtensions.EmptyIfNull<TagJson>(tags))
        {
            yield return tag;
        }
    }
}
