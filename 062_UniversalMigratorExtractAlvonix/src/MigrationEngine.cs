/*
 * Defines the extraction's custom work as agents. The override wraps one InvokeAgent step per
 * agent type into a single phase and returns it as the engine's phase sequence. Agent types come
 * from the Agents namespace through the UA alias, and the Localizer type argument supplies their
 * display names.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UA = UniversalMigrator.Extract.Alvonix.Agents;

namespace UniversalMigrator.Extract.Alvonix
{
    /// <summary>
    /// Binds the base engine to MigrationEngineOptions and to Localizer. The class has no other
    /// members, so changing its behavior means changing the phase list.
    /// </summary>
    internal class MigrationEngine
        : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// All invocations go into one CreatePhase call, so every listed agent belongs to the same
        /// phase and the result holds exactly one custom phase. An agent type left out of this list
        /// is not invoked by this override, even if it exists in the Agents namespace or in the
        /// Localizer map.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
            => CreatePhases(CreatePhase(
                InvokeAgent<UA.CalendarEntryAgent>(),
                InvokeAgent<UA.CalendarEntryContactAgent>(),
                InvokeAgent<UA.CalendarEntryRelatedMatterAgent>(),
                InvokeAgent<UA.ContactAddressAgent>(),
                InvokeAgent<UA.ContactAgent>(),
                InvokeAgent<UA.ContactCustomFieldDefinitionAgent>(),
                InvokeAgent<UA.ContactCustomFieldDefinition_ExtraFields_Agent>(),
                InvokeAgent<UA.ContactCustomFieldValueAgent>(),
                InvokeAgent<UA.ContactNoteAgent>(),
                InvokeAgent<UA.ContactRelatedContactAgent>(),
                InvokeAgent<UA.DocumentFileAgent_ForContact>(),
                InvokeAgent<UA.DocumentFileAgent_ForContactCustomDocument>(),
                InvokeAgent<UA.DocumentFileAgent_ForContactPassport>(),
                InvokeAgent<UA.DocumentFileAgent_ForContactProfilePicture>(),
                InvokeAgent<UA.DocumentFileAgent_ForContactVisa>(),
                InvokeAgent<UA.DocumentFileAgent_ForMatter>(),
                InvokeAgent<UA.DocumentFileAgent_ForMatterUscisReceipts>(),
                InvokeAgent<UA.DocumentFileAgent_ForOrganizationDocument>(),
                InvokeAgent<UA.DocumentFolderAgent_ForContact>(),
                InvokeAgent<UA.DocumentFolderAgent_ForMatter>(),
                InvokeAgent<UA.MatterAgent>(),
                InvokeAgent<UA.MatterUserAgent>(),
                InvokeAgent<UA.MatterFilingTypesAgent>(),
                InvokeAgent<UA.MatterNoteAgent>(),
                InvokeAgent<UA.MatterParticipatingContactAgent>(),
                InvokeAgent<UA.MatterCustomFieldDefinitionAgent>(),
                InvokeAgent<UA.MatterCustomFieldValueAgent>(),
                InvokeAgent<UA.MatterStageAgent>(),
                InvokeAgent<UA.OfficeDocumentAgent>(),
                InvokeAgent<UA.OfficeLawFIrmAgent>(),
                InvokeAgent<UA.PracticeAreaAgent>(),
                InvokeAgent<UA.TaskEntry_ForContact_Agent>(),
                InvokeAgent<UA.TaskEntry_ForMatter_Agent>(),
                InvokeAgent<UA.UserAgent>(),
                InvokeAgent<UA.StaticDataAgent>()));
    }
}
