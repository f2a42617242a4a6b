/*
 * Streams document records from a legacy database as pairs of frames: a document-file frame
 * describing name, extension, folder and parent, followed by a version frame pointing at the file
 * on disk. Settings supply the documents root, contacts and activity types are preloaded into
 * lookups, and matters are then walked one at a time. Each matter contributes up to two
 * client-contact documents and one document per activity, with file paths resolved through
 * LegacyDatabase, which searches a folder tree on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniversalMigrator.Extract.LawCloud;
using UniversalMigrator.Storage;
using UniversalSDK;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

internal static class Document
{
    /// <summary>
    /// Yields frames lazily: settings, contacts and activity types are queried before the first
    /// frame, and activities are queried once per matter while the caller enumerates.
    /// </summary>
    public static async IAsyncEnumerable<Frame> Jobs(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        TimeZoneInfo ClientTimeZone)
    {
        ClientTimeZone.Ignore();

        var Settings = await Setting.ListAsync(ConnectionString, ConnectionType)
                                    .ToListAsync()
                                    .DefaultAwait();

        // Only the first settings row is read; with no rows the EmptyToken value serves as the
        // root directory.
        var DocumentsDirectory = Settings.FirstOrDefault()?.DocumentDirectory ?? EmptyToken.Value;

        // Contacts and activity types are loaded once into dictionaries keyed by Id, so each
        // matter costs only a lookup. Duplicate contact Ids make ToDictionaryAsync throw; for
        // activity types the first row per Id is kept.
        var Contacts = await Contact.Contacts(ConnectionString, ConnectionType)
                                    .ToDictionaryAsync(x => x.Id)
                                    .DefaultAwait();

        var ActivityTypes = (await ActivityType.ListAsync(ConnectionString, ConnectionType)
                                               .ToListAsync()
                                               .DefaultAwait())
                            .GroupBy(x => x.Id)
                            .ToDictionary(g => g.Key, g => g.First());

        await foreach (var Matter in Matter.ListAsync(ConnectionString, ConnectionType).DefaultAwait())
        {
            // Matters whose client Id has no contact row skip the contact documents but still
            // reach the activity loop below.
            if (Contacts.TryGetValue(Matter.ClientId, out var Contact))
            {
                // Labels and Paths are parallel arrays: index 0 is the primary document and index
                // 1 the additional one, and Index ties each label to its path.
                var Labels = new[]
                {
                    Contact.ML_1Details ?? UniStrings.File_1,
                    Contact.ML_2Details ?? UniStrings.File_2
                };

                var Paths = new[]
                {
                    LegacyDatabase.ContactDocuments1(DocumentsDirectory, Contact.Id),
                    LegacyDatabase.ContactDocuments2(DocumentsDirectory, Contact.Id)
                };

                for (var Index = 0; Index < Paths.Length; Index++)
                {
                    // Only slots whose lookup result passes IsNotNullOrEmpty produce frames.
                    if (Paths[Index].IsNotNullOrEmpty())
                    {
                        // The Id combines matter, contact and slot, e.g. matter 7, contact 42,
                        // index 1 gives "7-42-1", so the same contact document gets a separate
                        // record under each matter of that client.
                        var DocumentFileId = $"{Matter.MatterId}-{Contact.Id}-{Index}";
                        var DocumentFilePath = Paths[Index];
                        var DocumentFileLabel = Labels[Index];
                        var DocumentFileExtension = Path.GetExtension(DocumentFilePath);
                        // Candidates are offered in order, matter first, then the client contact.
                        var (ParentId, ParentTable) = PolymorphicIds.FirstValidOrBlank(
                        [
                            ($"{Matter.MatterId}", MigrationDbContextTables.MatterPacket),
                            ($"{Matter.ClientId}", MigrationDbContextTables.ContactPacket)
                        ]);
                        var DocumentFile = FrameExtensions.Create(new Frame<DocumentFilePacket>
                        {
                            Original =
                            {
                                Id = DocumentFileId,
                                Folder =
                                {
                                    RelativePath = FolderNames.JoinFolderName("Misc Files")
                                },
                                File =
                                {
                                    Name = DocumentFileLabel,
                                    Extension = DocumentFileExtension
                                },
                                Parent = PolymorphicIds.From(ParentId, ParentTable)
                            }
                        });
                        // The version reuses the file's Id both as its own Id and as its
                        // DocumentFile reference, which is how it is tied to the file frame.
                        var DocumentFileVersion = FrameExtensions.Create(new Frame<DocumentFileVersionPacket>
                        {
                            Original =
                            {
                                Id = DocumentFile.Id,
                                DocumentFile =
                                {
                                    Id = DocumentFile.Id
                                },
                                Content =
                                {
                                    FromPath = DocumentFilePath
                                }
                            }
                        });
                        // The file frame is yielded before the version frame that refers to it.
                        yield return DocumentFile;
                        yield return DocumentFileVersion;
                    }
                }
            }
            // Activities are queried per matter, so each matter costs one extra database call
            // whether or not any activity has a document.
            await foreach (var Activity in Activity.Activities(ConnectionString, ConnectionType, Matter.MatterId).DefaultAwait())
            {
                var ActivityDocuments = LegacyDatabase.ActivityDocuments(DocumentsDirectory, Activity.Id);
                if (ActivityDocuments.IsNotNullOrEmpty())
                {
                    // The activity type's name becomes the folder; an unknown type Id or a null
                    // name falls back to UniStrings.File.
                    var ActivityFolder = ActivityTypes.GetValueOrDefault(Activity.ActivityTypeId)?.Name ?? UniStrings.File;
                    var ActivityName = Activity.ActivityDescription;
                    var ActivityExtension = Path.GetExtension(ActivityDocuments);

                    // Keyed on the activity Id alone, unlike contact documents, so one activity
                    // yields one file record; the same token serves as file Id, version Id and the
                    // version's file reference.
                    var ActivityToken = $"legacy.act-{Activity.Id}";

                    var (ParentId, ParentTable) = PolymorphicIds.FirstValidOrBlank(
                    [
                        ($"{Matter.MatterId}", MigrationDbContextTables.MatterPacket),
                        ($"{Matter.ClientId}", MigrationDbContextTables.ContactPacket)
                    ]);

                    var DocumentFile = FrameExtensions.Create(new Frame<DocumentFilePacket>
                    {
                        Original =
                        {
                            Id = ActivityToken,
                            Folder =
                            {
                                RelativePath = ActivityFolder
                            },
                            File =
                            {
                                Name = ActivityName,
                                Extension = ActivityExtension
                            },
                            Parent = PolymorphicIds.From(ParentId, ParentTable)
                        }
                    });

                    var DocumentFileVersion = FrameExtensions.Create(new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = ActivityToken,
                            DocumentFile =
                            {
                                Id = ActivityToken
                            },
                            Content =
                            {
                                FromPath = ActivityDocuments
                            }
                        }
                    });

                    yield return DocumentFile;
                    yield return DocumentFileVersion;
                }
            }
        }
    }
}
