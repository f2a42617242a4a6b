/*
 * Turns each tag definition read from the cache into up to three packets (tag, contact category,
 * document category) that share the same id, status, reference code, subject, description,
 * serialized source and view URL. A category packet is emitted only when its include setting is
 * enabled and the tag is used by at least one person or document.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class TagDefinitionAgent : Agent<TagDefinitionJson, Include_Any>
{
    public required Include_Tag Include_Tag { protected get; init; }
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
    public required TagDefinitionApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagDefinitionJson Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string Id = $"{Input.Id}";
        // Only an explicit true archives the packet; false or null gives Active.
        PacketStatus Status = Input.IsArchived == true ? PacketStatus.Archived : PacketStatus.Active;
        string ReferenceCode = Input.Name ?? "";
        // Leading and trailing '#' are trimmed, so "#urgent#" becomes "urgent", while
        // ReferenceCode keeps the raw name.
        string Subject = (Input.Name ?? "").Trim('#');
        string Description = Input.Description ?? "";
        string Content = Serialize(Input);
        if (Include_Tag.IsEnabled())
        {
            Frame<TagPacket> Frame = new() { Original = { Status = Status, Id = Id, ReferenceCode = ReferenceCode, Subject = Subject, Description = Description }, Source = { Content = Content, View_Url = GetViewUrl(Input) } };
            yield return Frame.Create();
        }
        // A tag attached to zero people yields no contact category.
        if (Include_ContactCategory.IsEnabled() && (Input.PeopleCount > 0))
        {
            Frame<ContactCategoryPacket> Frame = new() { Original = { Status = Status, Id = Id, ReferenceCode = ReferenceCode, Subject = Subject, Description = Description }, Source = { Content = Content, View_Url = GetViewUrl(Input) } };
            yield return Frame.Create();
        }
        if (Include_DocumentCategory.IsEnabled() && (Input.DocCount > 0))
        {
            Frame<DocumentCategoryPacket> Frame = new() { Original = { Status = Status, Id = Id, ReferenceCode = ReferenceCode, Subject = Subject, Description = Description }, Source = { Content = Content, View_Url = GetViewUrl(Input) } };
            yield return Frame.Create();
        }
    }

    /// <summary>
    /// The cache itself is the item source.
    /// </summary>
    protected override IAsyncEnumerable<TagDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
