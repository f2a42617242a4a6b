/*
 * Splits one legacy document file row into up to three packets: the file under its matter, its
 * single version holding the content path, and a note attached to the file. Each packet has its
 * own include option, so any combination from none to all three can be yielded, always in the
 * order file, version, note. The file name is split once for the file and version packets, and all
 * three reuse the source Id.
 */
using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LorraVex;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    //Platform DocumentFile
    internal class DocumentFileAgent: Agent<UniversalMigrator.Extract.LorraVex.Legacy.DocumentFile, Include_Any>
    {
        /// <summary>
        /// One include option for each packet that the conversion writes: the file, its one
        /// (latest) version and its note.
        /// </summary>
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

        /// <summary>
        /// A file of its matter, filed under its category; its one version is the content at the
        /// stored path, and its note holds the stored note subject and text.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.LorraVex.Legacy.DocumentFile Input, QueryExtractorInputContext InputContext)
        {
            var Id = Input.Id;
            // For "report.final.pdf" Name becomes "report.final" and Extension "pdf", because
            // GetExtension keeps the leading dot that TrimStart then removes.
            var Name = Path.GetFileNameWithoutExtension(Input.File_Name) ?? "";
            var Extension = Path.GetExtension(Input.File_Name)?.TrimStart('.') ?? "";

            if (FlagOptions.IsEnabled(Include_DocumentFile))
            {
                // MatterId is formatted into a string for the parent reference, and the category
                // is linked only by its Id.
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        File = { Name = Name, Extension = Extension },
                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                        DocumentCategory = { Id = Input.DocumentCategoryId },
                    }
                }
                .WithMeta(Input)
                .Create();
            }

            if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest))
            {
                // DisplayOrder 1 marks this as the only version; it shares the file's Id and
                // points back to it through DocumentFile.
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = 1,
                        Content = { FromPath = Input.File_Path },
                        File = { Name = Name, Extension = Extension },
                        DocumentFile = { Id = Id },
                    }
                }
                .WithMeta(Input)
                .Create();
            }

            if (FlagOptions.IsEnabled(Include_DocumentFileNote))
            {
                // The note's Parent names the file through the DocumentFilePacket table tag, and
                // this packet alone is finished with CreateIfValid instead of Create.
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Input.Note_Subject,
                        Description = TextMember.FromText(Input.Note_Description),
                        Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFilePacket),
                    }
                }
                .WithMeta(Input)
                .CreateIfValid();
            }
        }
    }
}
