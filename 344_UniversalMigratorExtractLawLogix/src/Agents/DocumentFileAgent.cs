/*
 * Turns one legacy document row into up to three frames: a note, a document file, and a document
 * file version. All three share one aggregated id, and the version points back to the file through
 * it. Each frame is gated by its own Include_ switch. The note also depends on the parent table
 * and on which text fields are present. The file and the version both require a non-blank
 * DocFilePath. When RootPath is enabled, the version's content path is rebuilt under a local root
 * directory.
 */
namespace UniversalMigrator.Extract.LawLogix.Agents;

internal class DocumentFileAgent : Agent<Legacy.DocumentFile, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_RootPath RootPath { protected get; init; }
    public required ContactMatterCache ContactMatters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // Including the "system" text in the key keeps the legacy Id from forming the whole
        // aggregate. The same id is reused by every frame yielded below.
        var id = Frame.AggregateId(new[] { $"{Input.Id}", T("system") });
        var hasFile = Input.DocFilePath.IsNotBlank();

        var parentTableIsPro = Input.Parent_Table == Legacy.Table.Pro;
        var parentTableIsFnl = Input.Parent_Table == Legacy.Table.Fnl;

        var hasSubject = new[] { Input.Subject, Input.Description }.WhereIsNotBlank().Any();
        var hasDescription = Input.Description.IsNotBlank();

        // The parent defaults to the contact identified by Client_Id. Only rows from the Pro table
        // are reparented to the matter identified by Matter_Id.
        var parentTypeName = MigrationDbContextTables.ContactPacket;
        var parentId = $"{Input.Client_Id}";

        if (parentTableIsPro)
        {
            parentTypeName = MigrationDbContextTables.MatterPacket;
            parentId = $"{Input.Matter_Id}";
        }

        // A note attaches to the document file when one exists, and otherwise to the contact or
        // matter parent.
        var targetTypeName = hasFile ? MigrationDbContextTables.DocumentFilePacket : parentTypeName;

        if (hasFile) { targetTypeName = MigrationDbContextTables.DocumentFilePacket; }

        // Notes are only produced for Fnl rows. On a file target the note needs a Description. On
        // a parent target, Subject or Description is enough. For example, an Fnl row with no file,
        // a blank Subject and Description "x" yields a contact note when ContactNote is enabled.
        if ((parentTableIsFnl && hasSubject && targetTypeName == MigrationDbContextTables.ContactPacket && Include_ContactNote.IsEnabled()) ||
            (parentTableIsFnl && hasSubject && targetTypeName == MigrationDbContextTables.MatterPacket && Include_MatterNote.IsEnabled()) ||
            (parentTableIsFnl && hasDescription && targetTypeName == MigrationDbContextTables.DocumentFilePacket && Include_DocumentFileNote.IsEnabled()))
        {
            yield return new Frame<NotePacket>
            {
                Original =
               {
                    Id = id,
                    Subject = Input.Subject,
                    Description = TextMember.FromText(Input.Description),
                    Parent = PolymorphicIds.From(parentId, targetTypeName),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),

                        By = PolymorphicIds.FromUser($"{Input.SentBy_Con_Id}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser($"{Input.Updated_By_Id}"),
                    },
                },

                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.Create();
        }

        if (Include_DocumentFile.IsEnabled() && hasFile)
        {
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = id,
                    Date = Input.Created_At,
                    File =
                    {
                        Name = Input.Subject,
                        Extension = Input.FileExtension,
                    },

                    Parent = PolymorphicIds.From(parentId, parentTypeName),
                    DocumentCategory =
                    {
                        Id = Frame.AggregateId(new[] { Input.DocType, Input.DocSubType }),
                    },

                    Created =
                    {
                        At = Input.Created_At,
                    },

                    Updated =
                    {
                        At = Input.Updated_At,
                        By = PolymorphicIds.FromUser($"{Input.Updated_By_Id}"),
                    },
                },
            }.Create();
        }

        if (Include_DocumentFileVersion.IsEnabled() && hasFile)
        {
            var path = Input.DocFilePath;
            // This warning is the default and is kept when RootPath is disabled.
            var comment = T("The output file could not be found because the source path was absolute.");

            if (RootPath.IsEnabled())
            {
                // Skip keeps the matched segment. With segments [A, B, zDeleted, f.doc], the match
                // at index 2 leaves [zDeleted, f.doc].
                var imanagePath = path!.SplitPath();
                var indexOfLegacyRoot = imanagePath.WithIndexes().ToList().Where(x => x.Item.AsText().Equals(new[] { T("zDeleted") })).Select(x => (int?)x.Index).FirstOrDefault();

                if (indexOfLegacyRoot != null)
                {
                    imanagePath = imanagePath.Skip(indexOfLegacyRoot.Value).ToArray();
                }

                try
                {
                    // A null base path skips the directory search, so path stays as the original
                    // DocFilePath.
                    var basePath = RootPath.TryJoinPath(null);

                    if (basePath != null)
                    {
                        foreach (var directory in Directory.GetDirectories(basePath, T("??")))
                        {
                            // path is reassigned on every pass, so after the loop it holds the
                            // candidate under the last directory enumerated. The comment switches
                            // to the not-found text if any candidate is missing.
                            if (!File.Exists(path = Path.Combine([directory, .. imanagePath])))
                            {
                                comment = T("The output file could not be found.");
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // On any exception, path and comment keep whatever values they held when it
                    // was thrown.
                    exception.Ignore();
                }
            }

            // The comment is attached as a warning whichever text it ends up holding.
            // DocumentFile.Id reuses id to link the version to the file frame above.
            yield return new Frame<DocumentFileVersionPacket>
            {
                Comment = FrameComments.Warning(comment),
                Original =
                {
                    Id = id,
                    Date = Input.Created_At,
                    Content =
                    {
                        FromPath = path,
                    },
                    DocumentFile = { Id = id },
                    Created =
                    {
                        At = Input.Created_At,
                    },
                    Updated =
                    {
                        At = Input.Updated_At,
                        By = PolymorphicIds.FromUser($"{Input.Updated_By_Id}"),
                    },
                    Meta =
                    {
                        ContentSize = Input.DocSize,
                    },
                },
            }.Create();
        }
    }
}
