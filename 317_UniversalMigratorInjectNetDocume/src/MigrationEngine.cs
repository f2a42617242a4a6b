/*
 * Defines the engine's custom phases with the MigrationEngineBase helpers brought in by the using
 * static directive. CreatePhases receives seven phases. The first three are built with
 * CreateLockedPhase and cover authentication, cabinet resolution and API client info. The last
 * four are built with CreatePhase and cover users, categories, contacts, matters, custom fields,
 * documents and folders.
 */
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.NetDocuments.Agents;
using static UniversalMigrator.Engine.MigrationEngineBase<
   UniversalMigrator.Inject.NetDocuments.MigrationEngineOptions,
   UniversalMigrator.Inject.NetDocuments.Localizer>;

namespace UniversalMigrator.Inject.NetDocuments;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
   /// <summary>
   /// CreatePhases receives the phases in array order. For example, the archived user agent sits in
   /// an earlier phase than the active one, and matter custom field values sit in a later phase
   /// than matters.
   /// </summary>
   protected override IEnumerable<IMigrationEnginePhase>
      GetCustomMigrationEnginePhases() =>
      CreatePhases(
         [
            CreateLockedPhase([
               InvokeAgent<ApiClientAuthenticationAgent>(),
               InvokeAgent<BrowserAuthenticationAgent>(),
               InvokeAgent<BotClickerAuthenticationAgent>(),
               InvokeAgent<AccessTokenAuthenticationAgent>(),
               InvokeAgent<UserAuthenticationAgent>()
            ]),
            CreateLockedPhase([
               InvokeAgent<CabinetResolverAgent>(),
            ]),
            CreateLockedPhase([
               InvokeAgent<ApiClientInfoAgent>(),
            ]),
            CreatePhase([
               InvokeAgent<UserAgent_Archived>(),
               InvokeAgent<UserCategoryAgent>(),
               InvokeAgent<DocumentCategory1Agent>(),
               InvokeAgent<ContactAgent>(),
               InvokeAgent<CustomFieldDefinitionAgent>(),
            ]),
            CreatePhase([
               InvokeAgent<UserAgent_Active>(),
               InvokeAgent<DocumentCategory2Agent>(),
               InvokeAgent<MatterAgent>(),
               InvokeAgent<CustomFieldDefinitionPicklistAgent>(),
            ]),
            CreatePhase([
               InvokeAgent<MatterCustomFieldValueAgent>(),
            ]),
            CreatePhase([
               InvokeAgent<UserCategoryParticipatingUserAgent>(),
               InvokeAgent<DocumentFileAgent>(),
               InvokeAgent<DocumentFolderAgent>(),
            ]),
         ]);
}
