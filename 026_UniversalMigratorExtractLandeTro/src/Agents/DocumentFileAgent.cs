/*
 * Turns each id in a cache of legacy document file records into one document file packet, but only
 * when the document file include is enabled. The cache groups records by id, with one record per
 * version. After sorting by version, the oldest record supplies the dates and the newest supplies
 * the name, the extension and the parent lookup. The parent is matched against the matter cache
 * first, then falls back to the client cache, and stays empty if neither matches.
 */
namespace UniversalMigrator.Extract.LandeTro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class DocumentFileAgent : Agent<long, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required DocumentFileCache_ByReferenceCode Cache { protected get; init; }
    public required DocumentCategoryCache_ByReferenceCode DocumentCategories { protected get; init; }
    public required MatterCache_ByClientMatterReferenceCodes Matters { protected get; init; }
    public required ClientCache_ByReferenceCode Clients { protected get; init; }

    protected override IAsyncEnumerable<long> GetItemsAsync(CancellationToken Token)
    {
        // Items are the cache's group keys, so each id yields at most one packet however many
        // versions it holds.
        IEnumerable<long> sequence = Cache.ByIds.Select(x => x.Key);
        return sequence.ToAsyncEnumerable();
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(long Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetDocumentFileId(Input);
        // When the include is disabled, the item yields nothing.
        if (Include_DocumentFile.IsEnabled())
        {
            // Ascending version order makes First the oldest record and Last the newest.
            List<LandeTro.Legacy.DocumentFile> Legacy = Cache.ByIds[Input].OrderBy(x => x.Version).ToList();
            LandeTro.Legacy.DocumentFile First = Legacy.First();
            LandeTro.Legacy.DocumentFile Current = Legacy.Last();
            // Status is Deleted only when every version is deleted; for example, version 1 deleted
            // and version 2 not deleted gives Active.
            Boolean HasAnyActiveVersions = Legacy.Where(x => !x.IsDeleted).Any();
            // Codes are ordered newest version first, with blank ones dropped, before Coalesce
            // picks one.
            String? ActiveReferenceCode_DocumentCategory = Legacy.OrderByDescending(x => x.Version).Select(x => x.ReferenceCode_DocumentCategory).WhereIsNotBlank().Coalesce();
            String? DocumentCategoryId = GetDocumentCategoryId(DocumentCategories.ByIds.TryGetValue(ActiveReferenceCode_DocumentCategory).FirstOrDefault()?.Id);
            String? ParentId = null;
            String? ParentType = null;
            // The matter key pairs the newest version's client and matter codes; the client alone
            // is tried only when no matter matches.
            LandeTro.Legacy.Matter? LegacyMatter = Matters.ByIds.TryGetValue((Current.ReferenceCode_Client, Current.ReferenceCode_Matter)).FirstOrDefault();
            if (LegacyMatter is not null)
            {
                ParentId = GetMatterId(LegacyMatter.Id);
                ParentType = MigrationDbContextTables.MatterPacket;
            }
            else
            {
                LandeTro.Legacy.Client? LegacyClient = Clients.ByIds.TryGetValue(Current.ReferenceCode_Client).FirstOrDefault();
                if (LegacyClient is not null)
                {
                    ParentId = GetClientId(LegacyClient.Id);
                    ParentType = MigrationDbContextTables.ContactPacket;
                }
            }

            // Date and Created.At both come from the oldest version's file date in the target time
            // zone, and stay null when that date is null.
            yield return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Status = HasAnyActiveVersions ? UniversalMigrator.Storage.PacketStatus.Active : UniversalMigrator.Storage.PacketStatus.Deleted,
                    Id = Id,
                    ReferenceCode = $"{Input}",
                    Date = First.File_Date?.WithTimeZone(TargetTimeZone.Value),
                    File =
                    {
                        Name = Current.Subject,
                        Extension = Current.Extension,
                    },
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                    DocumentCategory =
                    {
                        Id = DocumentCategoryId,
                    },
                    Created =
                    {
                        At = First.File_Date?.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();
        }
    }
}
