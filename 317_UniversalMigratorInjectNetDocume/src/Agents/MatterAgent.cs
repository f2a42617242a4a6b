/*
 * Creates matters for each matter packet. It adds a picklist option keyed by the matter's
 * reference code under the migrated client's key, then gets or creates the matter workspace and
 * returns its response. The client key comes from ContactResults, so the matching contact must
 * already have a result. The attribute and system-info caches must already be loaded.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using StringExtensions = System.StringExtensions_Text;

namespace UniversalMigrator.Inject.NetDocuments.Agents;
internal class MatterAgent
	: Agent<MatterPacket, EntityResponseJson, Include_Matter>
{
	public required ContactAttributeApiCache ContactAttribute { protected get; init; }
	public required MatterAttributeApiCache MatterAttribute { protected get; init; }
	public required SystemInfoApiCache SystemInfo { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }

	protected override IEnumerable<Expression<Func<Frame<MatterPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		yield return ActionPlanBuilderGrouping.GroupByItem<MatterPacket>();
	}

	protected override async Task<EntityResponseJson> InjectItemAsync(
		Frame<MatterPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		AgentContext AgentContext)
	{
		// Stays null when the cabinet ids, the matter attribute or the custom-attribute info are
		// missing, and in that case no request is sent.
		EntityResponseJson response = null!;

		// Both checks throw before any lookup or API call if an attribute cache is empty.
		MatterAttribute.ThrowIfMissing();
		ContactAttribute.ThrowIfMissing();

		if (
			Scope.Value?.Id is string cabinetId &&
			Scope.Value?.RepositoryId is string repositoryId &&
			MatterAttribute.Value is { } attribute &&
			SystemInfo.Value?.CustomAttribute is { } customAttribute)
		{
			StorageAccess context = StorageAccess;

			// GetOrThrow fails when the packet's client contact has no stored result.
			string clientKey = context
				.GetOrThrow(Input, ContactResults, x => x.Final.ClientContact.Id);

			string matterKey = Input.Final.ReferenceCode;
			// The computed subject is shortened with an ellipsis to fit the system's description
			// character limit.
			string description = StorageInterfaceExtensions.Subject_Computed(Input.Final).Ellipsize(customAttribute.DescriptionCharacterLimit);

			// The matter key is validated against the custom-attribute rules before the picklist
			// option or workspace is created.
			AgentHelpers.ThrowIfInvalidKey(customAttribute, matterKey, Input.Final.ReferenceCode, nameof(ContactAttribute));

			await AgentContext.ApiClient.AttributePicklist.AddAsync(
				new AttributeOptionAddRequest
				{
					ParentKey = clientKey,
					RepositoryId = repositoryId,
					AttributeId = attribute.Id,
					Data = new AttributeOptionJson
					{
						Key = matterKey,
						Description = description
					}
				}).DefaultAwait();

			// The picklist option is added first, so the client and matter keys already exist as
			// values when the workspace is requested.
			response = await AgentContext.ApiClient.Workspace.GetOrAddAsync(
				new MatterWorkspaceGetOrAddRequest
				{
					CabinetId = cabinetId,
					ClientKey = clientKey,
					MatterKey = matterKey
				}).DefaultAwait();
		}

		return response;
	}
}
