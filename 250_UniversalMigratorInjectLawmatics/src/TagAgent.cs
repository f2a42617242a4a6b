/*
 * Upserts each tag packet into Lawmatics. A packet with a stored result id is updated; otherwise a
 * tag already carrying its name is reused, and only then is a new one inserted. The recorded
 * result is the tag's name, not an API id.
 */
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class TagAgent : Agent<TagPacket, Include_Tag, JsonBase>
{
    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init;}

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<JsonBase?> InjectItemAsync(Frame<TagPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        var ResultTag = (JsonBase?)null;

        var TagPayload = new TagCommand
        {
            Name = Input.Final.Subject_Computed(),
            Description = Input.Final.Description
        }
        .WithMeta(Input.Final, UserResults);

        // This runs for each item, so the name lookups below also see tags inserted for earlier
        // packets.
        var ExistingTags = await AgentContext.ApiClient.Tag.GetQuery().ToListAsync();

        var TagResult = (TagJson?)null;

        if (!Input.Result!.Id.IsBlank())
        {
            TagResult = await AgentContext.ApiClient.Tag.UpdateItemAsync(Input.Result.Id, TagPayload);
        }
        else
        {
            // Plain Subject is tried before the reference-code form. Equals here is
            // case-sensitive, so names differing only in case do not match.
            TagResult = ExistingTags.Where(x => (x.Attributes?.Name).AsText().Equals(Input.Final.Subject)).FirstOrDefault();

            if (TagResult is null)
            {
                TagResult = ExistingTags.Where(x => (x.Attributes?.Name).AsText().Equals(Input.Final.ReferenceCodeAndSubject_Computed())).FirstOrDefault();
            }

            if (TagResult is null)
            {
                TagResult = await AgentContext.ApiClient.Tag.InsertItemAsync(TagPayload);
            }
        }

        // A tag with no name yields a null result.
        if (TagResult?.Attributes?.Name is not null)
        {
            ResultTag = new JsonBase
            {
                Id = TagResult.Attributes.Name
            };
        }

        return ResultTag;
    }
}
