/*
 * Turns each legacy document category into a DocumentCategoryPacket carrying its Id and Subject.
 * Nothing is yielded for an input when the category switch is off or when its subject matches the
 * default category's text.
 */
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator;
using Framework;

namespace UniversalMigrator.Extract.FilePro.Agents;

    internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
    {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
        {
            if (Include_DocumentCategory.IsEnabled(false) && !DefaultDocumentCategory.Equals([Input.Subject]))
                yield return new Frame<DocumentCategoryPacket>()
                {
                    Original =
                    {
                        Id = Input.Id,
                        Subject = Input.Subject
                    }
                }.Create();
        }

        /// <summary>
        /// Computed once per agent instance from Data.DocumentCategories.Default, then compared
        /// with each input's subject in ConvertItemAsync.
        /// </summary>
        private RegionalizedString DefaultDocumentCategory { get; } = Data.DocumentCategories.Default.AsText();
    }
