/*
 * Writes custom field values onto matter workspaces. Only values whose parent is a matter packet
 * are processed. The matter id comes from MatterResults, and the attribute id and value come from
 * GetProfileAttributeValue using the definition, field-type and picklist results. Each value is
 * sent as a one-entry profile-attribute update, and the matter id is returned.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.NetDocuments.Agents;
internal class MatterCustomFieldValueAgent
	: Agent<CustomFieldValuePacket, string, Include_MatterCustomFieldValue>
{
	public required SystemInfoApiCache SystemInfo { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
	public required Map_Id_To_Result<CustomFieldDefinitionPacket, long> CustomFieldDefinitionResults { protected get; init; }
	public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }
	public required Map_Id_To_Result<CustomFieldPresetPacket, string> PicklistOptionResults { protected get; init; }

	protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
	{
		// Values attached to other parent types are left to other agents.
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
	}

	protected override async Task<string> InjectItemAsync(
		Frame<CustomFieldValuePacket> Input,
		ConcurrentInjectorAgent9Context Context,
		AgentContext AgentContext)
	{
		string matterKey = null!;

		StorageAccess context = StorageAccess;

		// Throws if the parent matter has no stored result.
		string matterId = context.GetOrThrow(Input, MatterResults, x => x.Final.Parent.Id);

		long customFieldDefinitionId;
		string customFieldValue;

		(customFieldDefinitionId, customFieldValue) = GetProfileAttributeValue(
			Input,
			CustomFieldDefinitionResults,
			CustomFieldDefinitionFieldTypes,
			PicklistOptionResults);

		// This acts only as a guard that the scope is resolved. If it fails, no update is sent and
		// null is returned.
		if (Scope.Value?.Id is string repositoryId &&
			Scope.Value?.RepositoryId is string cabinetRepositoryId)
		{
			// Only one attribute is set per call, so a matter with several values gets one update
			// request for each.
			ImmutableDictionary<long, string> profileAttributes = new Dictionary<long, string>
			{
				{ customFieldDefinitionId, customFieldValue },
			}
			.ToImmutableDictionary();
			WorkspaceUpdateRequest request = new()
			{
				ProfileAttributes = profileAttributes,
			};
			await AgentContext.ApiClient.Workspace.UpdateAsync(matterId, request)
				.DefaultAwait();
			// The returned result is the matter id itself, not a new key.
			matterKey = matterId;
		}

		return matterKey;
	}
}
