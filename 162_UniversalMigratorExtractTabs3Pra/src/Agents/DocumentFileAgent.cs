/*
 * Converts one source document-file record into as many as three migration packets, in this order:
 * the document file, a version that points at its stored content, and a note that holds its
 * description. Each packet has its own include switch, so any of them can be left out. The user,
 * category and matter are looked up in caches that are supplied when the agent is built. All three
 * packets share the record's id, which links the version and the note back to the file.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    /// <summary>
    /// These required init-only settings must be supplied when the agent is constructed; their
    /// getters are protected, so only this class and its subclasses read them.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

    public required DocumentCategoryCache_ByRpkey DocumentCategories { protected get; init; }

    public required UserCache_ByReferenceCode Users_ByReferenceCode { protected get; init; }

    public required UserCache_ByUserName Users_ByUserName { protected get; init; }

    public required MatterCache_ByReferenceCode Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // One string id is used by every packet, so the version's DocumentFile link and the note's
        // parent id match the file packet.
        var id = $"{Input.Id}";

        var type = MigrationDbContextTables.DocumentFileVersionPacket;

        // The creator is resolved once from the record's user code through both user caches, then
        // reused for all three packets.
        var by = GetUserId(Input.User_ReferenceCode, Users_ByReferenceCode, Users_ByUserName);

        if (Include_DocumentFile.IsEnabled(false))
        {
            // The migrated category id is preferred; if the cache has no entry, FirstOrDefault
            // gives null, which interpolates to an empty string and is dropped as blank, leaving
            // the raw RpKey, so key "7" with no cached category stays "7".
            var category = new[]
            {
                $"{DocumentCategories.ByIds[Input.DocumentCategory_RpKey].FirstOrDefault()?.Id}",
                Input.DocumentCategory_RpKey,
            }.WhereIsNotBlank().Coalesce();

            // The same fallback applies here: the cached matter id, or otherwise the raw reference
            // code, which becomes a parent of matter packet type.
            var parent = new[]
            {
                $"{Matters.ByIds[Input.Matter_ReferenceCode].FirstOrDefault()?.Id}",
                Input.Matter_ReferenceCode,
            }.WhereIsNotBlank().Coalesce();

            string filename = default!, extension = default!;

            // Both the name and the extension are taken from the content path.
            Input.ContentPath.Parse()
                .AsPath()
                .GetName(ref filename)
                .GetExtension(ref extension);

            // A non-blank description replaces the file name, but the extension still comes from
            // the path.
            if (Input.Description.IsNotBlank())
            {
                filename = Input.Description;
            }

            var obj = new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = id,

                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),

                    File = { Name = filename, Extension = extension },

                    Parent = PolymorphicIds.From(parent, MigrationDbContextTables.MatterPacket),

                    DocumentCategory =
                    {
                        Id = category,
                    },

                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(by!),
                    },

                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();

            yield return obj;
        }

        if (Include_DocumentFileVersion.IsEnabled())
        {
            // When the root-path include is enabled, the stored content path is joined under the
            // configured root; otherwise it is used as it stands.
            var contentPath = Include_DocumentContent_RootPath.IsEnabled()
                              ? Include_DocumentContent_RootPath.JoinPath([Input.ContentPath])
                              : Input.ContentPath;

            var obj = new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = id,

                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),

                    Content =
                    {
                        FromPath = contentPath,
                    },

                    DocumentFile = { Id = id },

                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(by!),
                    },

                    Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                },
            }.Create();

            yield return obj;
        }

        if (Include_DocumentFileVersionNote.IsEnabled(false))
        {
            // The note's parent is the version packet type with the shared id, not the file
            // packet.
            var key = type;

            var entityKey = id;

            // The note id is built from the record id and a fixed member name, so it stays
            // distinct from the file and version ids that use the bare id.
            var obj = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(id, nameof(Extract.Tabs3PracticeMaster.Legacy.Matter.NotePath))!,

                    Description = TextMember.FromText(Input.Description),

                    Parent = PolymorphicIds.From(entityKey, key),

                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(by!),
                    },

                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.CreateIfValid();

            yield return obj;
        }
    }
}
