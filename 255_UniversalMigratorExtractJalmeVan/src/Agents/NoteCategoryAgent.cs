/*
 * Turns each legacy note category into a NoteCategoryPacket frame holding its id, display order
 * and subject, plus the serialized raw content. Nothing is produced unless the
 * Include_NoteCategory setting is enabled and CreateIfValid returns a non-null frame.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable RedundantTypeArgumentsOfMethod

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
    /// <summary>
    /// Extracts <see cref="global::UniversalMigrator.Extract.JalmeVan.Legacy.NoteCategory"/> as <see cref="NoteCategoryPacket"/>
    /// </summary>
    internal class NoteCategoryAgent: Agent<global::UniversalMigrator.Extract.JalmeVan.Legacy.NoteCategory, Include_Any>
    {
        public required Include_NoteCategory Include_NoteCategory { protected get; init; }
        
        /// <summary>
        /// The fully qualified name pins the parameter to the legacy note category type, matching
        /// the agent's generic argument.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(global::UniversalMigrator.Extract.JalmeVan.Legacy.NoteCategory Input, QueryExtractorInputContext InputContext)
        {
            var NoteCategoryId = GetNoteCategoryId(Input.Id);

            if (Include_NoteCategory.IsEnabled())
            {
                // Unlike the stage agent, no Status is set, so the packet keeps whatever default
                // the frame gives it.
                var NoteCategory = new Frame<NoteCategoryPacket>
                {
                    Original = 
                        {
                            Id                       = NoteCategoryId,
                            DisplayOrder             = Input.DisplayOrder,
                            Subject                  = Input.Subject
                        },
                    Source = { Content = SerializeToString(Input.Raw_Content) }
                };
                // A null result from CreateIfValid yields nothing for this category.
                if (NoteCategory.CreateIfValid() is { } it)
                {
                    yield return it;
                }
            }
        }
    }
}
