// ReSharper disable MergeSequentialChecks
// ReSharper disable JoinDeclarationAndInitializer
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantUsingDirective
// ReSharper disable UseRawString
// @formatter:off
#nullable enable
#pragma warning disable 1591

namespace UniversalMigrator.Common.Seltalio.Agents
{
    using System;
    using System.Collections.Immutable;    
    using System.Threading.Tasks;
    using Framework.Text;
    using UniversalMigrator.Connectivity;
    using UniversalMigrator.Connectivity.SalesForceBase.Json;

    #region ContentDocumentHistoryApiQuery
    public partial class ContentDocumentHistoryApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentDocumentHistoryJson>
    {
    }
    #endregion ContentDocumentHistoryApiQuery

    #region ContentFolderApiQuery
    public partial class ContentFolderApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentFolderJson>
    {
    }
    #endregion ContentFolderApiQuery

    #region ContentNoteApiQuery
    public partial class ContentNoteApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentNoteJson>
    {
    }
    #endregion ContentNoteApiQuery

    #region ContentVersionApiQuery
    public partial class ContentVersionApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentVersionJson>
    {
    }
    #endregion ContentVersionApiQuery

    #region ContentVersionCommentApiQuery
    public partial class ContentVersionCommentApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentVersionCommentJson>
    {
    }
    #endregion ContentVersionCommentApiQuery

    #region ContentWorkspaceApiQuery
    public partial class ContentWorkspaceApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContentWorkspaceJson>
    {
    }
    #endregion ContentWorkspaceApiQuery

    #region ActivityTagApiQuery
    public partial class ActivityTagApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ActivityTagJson>
    {
    }
    #endregion ActivityTagApiQuery

    #region ActivityTagCategoryApiQuery
    public partial class ActivityTagCategoryApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ActivityTagCategoryJson>
    {
    }
    #endregion ActivityTagCategoryApiQuery

    #region AccountApiQuery
    public partial class AccountApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.AccountJson>
    {
    }
    #endregion AccountApiQuery

    #region BillApiQuery
    public partial class BillApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.BillJson>
    {
    }
    #endregion BillApiQuery

    #region CaseTypeApiQuery
    public partial class CaseTypeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.CaseTypeJson>
    {
    }
    #endregion CaseTypeApiQuery

    #region ContactApiQuery
    public partial class ContactApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ContactJson>
    {
    }
    #endregion ContactApiQuery

    #region DamageApiQuery
    public partial class DamageApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DamageJson>
    {
    }
    #endregion DamageApiQuery

    #region DocumentFileApiQuery
    public partial class DocumentFileApiQuery 
	: ProgressiveObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DocumentFileJson>
    {
    }
    #endregion DocumentFileApiQuery

    #region DocumentFileVersionApiQuery
    public partial class DocumentFileVersionApiQuery 
	: ProgressiveObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DocumentFileVersionJson>
    {
    }
    #endregion DocumentFileVersionApiQuery

    #region DocumentFolderAssignmentApiQuery
    public partial class DocumentFolderAssignmentApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DocumentFolderAssignmentJson>
    {
    }
    #endregion DocumentFolderAssignmentApiQuery

    #region EmailMessageApiQuery
    public partial class EmailMessageApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.EmailMessageJson>
    {
    }
    #endregion EmailMessageApiQuery

    #region EmailMessageRelationApiQuery
    public partial class EmailMessageRelationApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.EmailMessageRelationJson>
    {
    }
    #endregion EmailMessageRelationApiQuery

    #region EventApiQuery
    public partial class EventApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.EventJson>
    {
    }
    #endregion EventApiQuery

    #region EventAttendeeApiQuery
    public partial class EventAttendeeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.EventAttendeeJson>
    {
    }
    #endregion EventAttendeeApiQuery

    #region ExpenseActivityApiQuery
    public partial class ExpenseActivityApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ExpenseActivityJson>
    {
    }
    #endregion ExpenseActivityApiQuery

    #region ExpenseTypeApiQuery
    public partial class ExpenseTypeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ExpenseTypeJson>
    {
    }
    #endregion ExpenseTypeApiQuery

    #region IndividualApiQuery
    public partial class IndividualApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.IndividualJson>
    {
    }
    #endregion IndividualApiQuery

    #region IntakeApiQuery
    public partial class IntakeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.IntakeJson>
    {
    }
    #endregion IntakeApiQuery

    #region MatterApiQuery
    public partial class MatterApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterJson>
    {
    }
    #endregion MatterApiQuery

    #region MatterPlanApiQuery
    public partial class MatterPlanApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterPlanJson>
    {
    }
    #endregion MatterPlanApiQuery

    #region MatterStageApiQuery
    public partial class MatterStageApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterStageJson>
    {
    }
    #endregion MatterStageApiQuery

    #region MatterStageActivityApiQuery
    public partial class MatterStageActivityApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterStageActivityJson>
    {
    }
    #endregion MatterStageActivityApiQuery

    #region MatterTeamRoleApiQuery
    public partial class MatterTeamRoleApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterTeamRoleJson>
    {
    }
    #endregion MatterTeamRoleApiQuery

    #region MatterTeamRoleApiCache
    public partial class MatterTeamRoleApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.MatterTeamRoleJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.MatterTeamRoleJson
	  >.FromQuery<MatterTeamRoleApiQuery>
    {
    }
    #endregion MatterTeamRoleApiCache

    #region MatterTeamMemberApiQuery
    public partial class MatterTeamMemberApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.MatterTeamMemberJson>
    {
    }
    #endregion MatterTeamMemberApiQuery

    #region NoteApiQuery
    public partial class NoteApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.NoteJson>
    {
    }
    #endregion NoteApiQuery

    #region PartyJunctionApiQuery
    public partial class PartyJunctionApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.PartyJunctionJson>
    {
    }
    #endregion PartyJunctionApiQuery

    #region PracticeAreaApiQuery
    public partial class PracticeAreaApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.PracticeAreaJson>
    {
    }
    #endregion PracticeAreaApiQuery

    #region ProfileApiQuery
    public partial class ProfileApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson>
    {
    }
    #endregion ProfileApiQuery

    #region QuestionnaireApiQuery
    public partial class QuestionnaireApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.QuestionnaireJson>
    {
    }
    #endregion QuestionnaireApiQuery

    #region QuestionnaireOutputApiQuery
    public partial class QuestionnaireOutputApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.QuestionnaireOutputJson>
    {
    }
    #endregion QuestionnaireOutputApiQuery

    #region RecordTypeApiQuery
    public partial class RecordTypeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.RecordTypeJson>
    {
    }
    #endregion RecordTypeApiQuery

    #region RoleApiQuery
    public partial class RoleApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.RoleJson>
    {
    }
    #endregion RoleApiQuery

    #region TaskTypeApiQuery
    public partial class TaskTypeApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.TaskTypeJson>
    {
    }
    #endregion TaskTypeApiQuery

    #region TimeActivityApiQuery
    public partial class TimeActivityApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.TimeActivityJson>
    {
    }
    #endregion TimeActivityApiQuery

    #region TransactionApiQuery
    public partial class TransactionApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.TransactionJson>
    {
    }
    #endregion TransactionApiQuery

    #region ItemTemplateApiQuery
    public partial class ItemTemplateApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.ItemTemplateJson>
    {
    }
    #endregion ItemTemplateApiQuery

    #region UserApiQuery
    public partial class UserApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.UserJson>
    {
    }
    #endregion UserApiQuery

    #region ItemTemplateApiCache
    public partial class ItemTemplateApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.ItemTemplateJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.ItemTemplateJson
	  >.FromQuery<ItemTemplateApiQuery>
    {
    }
    #endregion ItemTemplateApiCache

    #region MatterStageActivityApiCache
    public partial class MatterStageActivityApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.MatterStageActivityJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.MatterStageActivityJson
	  >.FromQuery<MatterStageActivityApiQuery>
    {
    }
    #endregion MatterStageActivityApiCache

    #region QuestionnaireApiCache
    public partial class QuestionnaireApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.QuestionnaireJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.QuestionnaireJson
	  >.FromQuery<QuestionnaireApiQuery>
    {
    }
    #endregion QuestionnaireApiCache

    #region DeprecatedBillApiQuery
    public partial class DeprecatedBillApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DeprecatedBillJson>
    {
    }
    #endregion DeprecatedBillApiQuery

    #region DeprecatedExpenseActivityApiQuery
    public partial class DeprecatedExpenseActivityApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DeprecatedExpenseActivityJson>
    {
    }
    #endregion DeprecatedExpenseActivityApiQuery

    #region DeprecatedTimeActivityApiQuery
    public partial class DeprecatedTimeActivityApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.DeprecatedTimeActivityJson>
    {
    }
    #endregion DeprecatedTimeActivityApiQuery

    #region BillApiCache
    public partial class BillApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.BillJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.BillJson
	  >.FromQuery<BillApiQuery>
    {
    }
    #endregion BillApiCache

    #region RecordTypeApiCache
    public partial class RecordTypeApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.RecordTypeJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.RecordTypeJson
	  >.FromQuery<RecordTypeApiQuery>
    {
        /// <summary>
        /// Account record type whose DeveloperName is "Business", assigned only in InitializeAsync;
        /// it stays at its default value when Values holds no matching entry, so callers must allow
        /// for it being missing.
        /// </summary>
        public UniversalMigrator.Connectivity.Seltalio.Json.RecordTypeJson Item_Account_Business { get; private set; }
        /// <summary>
        /// Account record type whose DeveloperName is "Individual", found by its own separate scan;
        /// either of the two items can be missing without affecting the other.
        /// </summary>
        public UniversalMigrator.Connectivity.Seltalio.Json.RecordTypeJson Item_Account_Individual { get; private set; }

        /// <summary>
        /// Runs the base initialization and then resolves the two Account record types from Values;
        /// the two properties only carry a result once this method has finished, because nothing
        /// else in this class assigns them.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            // The base step is awaited first, so the scans below read Values as it stands once
            // that step has completed.
            await base.InitializeAsync().DefaultAwait();

            // Both conditions must hold: an entry with SobjectType "Account" and DeveloperName
            // "Business" matches, while one with SobjectType "Contact" and the same DeveloperName
            // does not. When several entries match, the first one Values yields wins.
            Item_Account_Business 
                = Values
                    .Where(x => 
                           x.SobjectType
                               .AsText()
                               .Equals("Account") 
                           &&
                           x.DeveloperName
                               .AsText()
                               .Equals("Business"))
                    .FirstOrDefault();
            
            // A second, independent pass over Values that matches DeveloperName "Individual";
            // nothing found by the pass above is reused, so each property reflects only its own
            // filter.
            Item_Account_Individual
                = Values
                    .Where(x => 
                           x.SobjectType
                               .AsText()
                               .Equals("Account") 
                           &&
                           x.DeveloperName
                               .AsText()
                               .Equals("Individual"))
                    .FirstOrDefault();          
        }
        
    }
    #endregion RecordTypeApiCache

    #region ProfileApiCache
    public partial class ProfileApiCache 
    : AsyncDictionary<
	  string,
	  UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson,
	  UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson
	  >.FromQuery<ProfileApiQuery>
    {
        /// <summary>
        /// Profile whose Name equals TextConstants.Admin, assigned during InitializeAsync; default
        /// when no profile carries that name.
        /// </summary>
        public UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson Item_Admin { get; private set; }
        /// <summary>
        /// This item and the three after it follow the same pattern, each keyed by its own
        /// TextConstants entry and resolved by its own scan, so any subset of the five profile
        /// items can be missing at once.
        /// </summary>
        public UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson Item_Seltalio_PowerUser { get; private set; }
        public UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson Item_Seltalio_StandardUser { get; private set; }
        public UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson Item_Seltalio_Attorney { get; private set; }
        public UniversalMigrator.Connectivity.Seltalio.Json.ProfileJson Item_Seltalio_Partner { get; private set; }

        /// <summary>
        /// Runs the base initialization and then resolves each named profile by matching Name
        /// against a constant; the five lookups are separate passes over Values, so the work is
        /// five full scans in the worst case.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            // Awaited first so that every name lookup below sees Values only after the base step
            // has completed.
            await base.InitializeAsync().DefaultAwait();

            // Example: if Values holds only profiles named TextConstants.Admin and
            // TextConstants.Seltalio_Attorney, Item_Admin and Item_Seltalio_Attorney are set and
            // the other three stay default. Duplicate names resolve to the first match in
            // enumeration order.
            Item_Admin = Values.Where(x => x.Name.AsText().Equals(TextConstants.Admin)).FirstOrDefault();
            Item_Seltalio_PowerUser = Values.Where(x => x.Name.AsText().Equals(TextConstants.Seltalio_PowerUser)).FirstOrDefault();
            Item_Seltalio_StandardUser = Values.Where(x => x.Name.AsText().Equals(TextConstants.Seltalio_StandardUser)).FirstOrDefault();
            Item_Seltalio_Attorney = Values.Where(x => x.Name.AsText().Equals(TextConstants.Seltalio_Attorney)).FirstOrDefault();
            Item_Seltalio_Partner = Values.Where(x => x.Name.AsText().Equals(TextConstants.Seltalio_Partner)).FirstOrDefault();
        }
        
    }
    #endregion ProfileApiCache

    #region TaskEntryApiQuery
    public partial class TaskEntryApiQuery 
	: DetailObjectApiQuery<UniversalMigrator.Connectivity.Seltalio.Json.TaskJson>
    {
        /// <summary>
        /// Overrides the listing for task entries: instead of a plain listing, it sends the task
        /// endpoint one search request carrying a custom filter clause, and whatever the endpoint
        /// yields for that request is what this query produces.
        /// </summary>
        protected override IAsyncEnumerable<UniversalMigrator.Connectivity.Seltalio.Json.TaskJson> ListAsync(
            UniversalMigrator.Connectivity.Seltalio.ApiClient ApiClient,
            UniversalMigrator.Connectivity.SalesForceBase.EndpointBase<UniversalMigrator.Connectivity.Seltalio.Json.TaskJson> Endpoint,
            CancellationToken Token)
        {
            // The Where list holds exactly one entry, built by SearchRequestFilters.Custom from
            // EndpointFilterClauses.TaskEntry_SobjectTypes; no other request options are set here.
            var request 
                = new SearchRequest()
                {
                    Where = [SearchRequestFilters.Custom(EndpointFilterClauses.TaskEntry_SobjectTypes)]
                };
            
            // The endpoint's async sequence is returned as is, neither awaited nor buffered in
            // this method, and the cancellation token is passed straight through to the endpoint.
            return Endpoint
                   .ListAsync(request, Token);
        }        
    }
    #endregion TaskEntryApiQuery
    
    #region StagingEndpoints_EntityTable_Caches_PickList
    public abstract partial class PicklistItemApiCache(string EntityName, string EntityField) 
	: UniversalMigrator.Common.SalesForceBase.Caching.PicklistItemApiCacheBase(EntityName, EntityField)
    {
        /// <summary>
        /// Supplies the client handed to the base cache through GetApiClient; being required, it
        /// must be set when each derived picklist cache is created.
        /// </summary>
        public required ApiClientInfoResults ApiClients { protected get; init; }
        /// <summary>
        /// Table cache consulted by IsQueryAllowed; a table name that is not a key of its ById
        /// dictionary blocks the picklist query for that table.
        /// </summary>
        public required TableApiCache Tables { protected get; init; }

        /// <summary>
        /// The base cache receives the default client of ApiClients here every time; there is no
        /// choice of client per entity or per field.
        /// </summary>
        protected override UniversalMigrator.Connectivity.SalesForceBase.ApiClientBase GetApiClient() => ApiClients.DefaultClient;

        /// <summary>
        /// Puts a gate in front of the base rule: a query is allowed only when TableName is a key
        /// of Tables.ById and the base check also agrees. Example: if Tables.ById has no "Event"
        /// key, a request for table "Event" returns false and the base check is never called.
        /// </summary>
        protected override bool IsQueryAllowed(string TableName, string TableField)
        {
            // Starts as false, so a table unknown to Tables ends up refused.
            var result = false;

            // TableName is used as the lookup key into ById exactly as passed in.
            if (Tables.ById.ContainsKey(TableName))
            {
                // Only reached for a known table, so for tables present in Tables the base rule
                // alone decides the outcome.
                result = base.IsQueryAllowed(TableName, TableField);
            }

            // The only exit, returning false unless both the table check and the base check
            // passed.
            return result;
        }
    }
    #endregion StagingEndpoints_EntityTable_Caches_PickList

    #region DocumentCategoryPicklistCache
    public partial class DocumentCategoryPicklistCache
        : PicklistItemApiCache
    {
        /// <summary>
        /// Takes no arguments, so every instance is bound to the "DocumentFile" entity and the
        /// field named by EndpointTablePicklists.DocumentFile_DocumentCategory; the client and
        /// table cache still come from the required properties.
        /// </summary>
        public DocumentCategoryPicklistCache()
            : base("DocumentFile", Connectivity.Seltalio.EndpointTablePicklists.DocumentFile_DocumentCategory)
        {
        }
    }
    #endregion DocumentCategoryPicklistCache

    #region ActivityEventTypePicklistCache
    public partial class ActivityEventTypePicklistCache
        : PicklistItemApiCache
    {
        /// <summary>
        /// Parameterless like the document category cache, binding every instance to the "Event"
        /// entity and the field named by EndpointTablePicklists.Event_EventType, with the same
        /// table gate applied through IsQueryAllowed.
        /// </summary>
        public ActivityEventTypePicklistCache()
            : base(
                "Event",
                Connectivity.Seltalio.EndpointTablePicklists.Event_EventType
            )
        {
        }
    }
    #endregion ActivityEventTypePicklistCache
}

#pragma warning restore 1591
// @formatter:on
// ReSharper restore JoinDeclarationAndInitializer
// ReSharper restore MergeSequentialChecks
// ReSharper restore RedundantNameQualifier
// ReSharper restore RedundantUsingDirective
// ReSharper restore UseRawString
#nullable restore
