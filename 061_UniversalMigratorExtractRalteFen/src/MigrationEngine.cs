/*
 * Defines the migration's custom work as one phase that invokes twenty-four agents, each named
 * only by its type argument. They cover addresses, calendar entries, contacts, documents, folders,
 * offices, tags, tasks and users, with StaticDataAgent listed last. The base class's generic
 * arguments fix the options type and tie this engine to the Localizer defined alongside it.
 */
using System.Collections;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RalteFen;
using _C = UniversalMigrator.Extract.RalteFen.Agents;

namespace UniversalMigrator.Extract.RalteFen
{
    /// <summary>
    /// Implements migration from a legacy database to the target database.
    /// </summary>
    internal class MigrationEngine
        : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <inheritdoc/>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // All agents sit in one CreatePhase entry inside the collection that CreatePhases
            // receives. Work that has to come after this group would go in a further CreatePhase
            // entry in that collection. Adding an agent means adding its InvokeAgent line here.
            return CreatePhases(
            [
                CreatePhase(
                [
                    InvokeAgent<_C.AddressAgent>(),
                    InvokeAgent<_C.CalendarEntryAgent>(),
                    InvokeAgent<_C.CalendarEntryCategoryAgent>(),
                    InvokeAgent<_C.CalendarEntryParticipatingContactAgent>(),
                    InvokeAgent<_C.ContactAgent>(),
                    InvokeAgent<_C.ContactCategoryAgent>(),
                    InvokeAgent<_C.DocumentFileAgent>(),
                    InvokeAgent<_C.DocumentFileVersionAgent>(),
                    InvokeAgent<_C.DocumentFolderAgent>(),
                    InvokeAgent<_C.DocumentFolderTagRelatedDocumentFolderAgent>(),
                    InvokeAgent<_C.DocumentStatusAgent>(),
                    InvokeAgent<_C.DocumentTagRelatedDocumentFileAgent>(),
                    InvokeAgent<_C.DocumentTypeAgent>(),
                    InvokeAgent<_C.FolderJurisdictionAgent>(),
                    InvokeAgent<_C.FolderStatusAgent>(),
                    InvokeAgent<_C.OfficeAgent>(),
                    InvokeAgent<_C.PostalAddressAgent>(),
                    InvokeAgent<_C.TagAgent>(),
                    InvokeAgent<_C.TagTypeAgent>(),
                    InvokeAgent<_C.TaskEntryAgent>(),
                    InvokeAgent<_C.TaskEntryCategoryAgent>(),
                    InvokeAgent<_C.TaskEntryCategoryRelatedTaskEntryAgent>(),
                    InvokeAgent<_C.UserAgent>(),
                    InvokeAgent<_C.StaticDataAgent>()
                ])
            ]);
        }
    }
}
