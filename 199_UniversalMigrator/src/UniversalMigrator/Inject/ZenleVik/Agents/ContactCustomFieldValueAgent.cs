/*
 * Writes custom field values that belong to contacts into the target system by updating the owning
 * person or company record. The filter keeps only values whose parent is a contact packet. Each
 * kept value becomes a command built by the shared custom-field helper from the maps of migrated
 * contacts, matters, definitions and picklist presets. That command is then sent through the
 * concurrency limiter.
 */
using HtmlAgilityPack;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class ContactCustomFieldValueAgent : Agent<CustomFieldValuePacket, Include_ContactCustomFieldValue, JsonBase<long>>
{
	/// <summary>
	/// Contact kind keyed by source contact id; it decides the definition parent type and which
	/// endpoint receives the update.
	/// </summary>
	public required Map_Id_To_ContactType ContactTypes { protected get; init; }

	public required Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }

	public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }
	public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }
	public required Map_Id_To_Result<CustomFieldPresetPacket, CustomFieldDefinitionPicklistOptionResult> CustomFieldPresetResults { protected get; init; }

	protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
	{
		// Only values whose parent is a contact are injected by this agent.
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
	}

	protected override async Task<JsonBase<long>> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
	{
		JsonBase<long>? result = null;

		Command? request = null;
		// Target id of the owning contact, taken from the results of the earlier contact migration
		// and keyed by the source parent id.
		var entityId =
			StorageAccess.GetOrThrow(Input, ContactResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

		var contactKind =
			ContactTypes.Id_To_Value.GetOrThrow(Input.Final.Parent.Id, FrameExceptions.MissingContact);

		// Person contacts use the Client definition parent type and companies use Company; any
		// other kind throws here, before a request is built or sent.
		var parentType =
			contactKind switch
			{
				ContactPacketKind.Person => CustomFieldDefinitionParentType.Client,
				ContactPacketKind.Company => CustomFieldDefinitionParentType.Company,
				_ => throw new NotImplementedException()
			};

		request =
			AgentHelpers.GetCustomFieldCommand(
				StorageAccess,
				Input,
				parentType,
				ContactResults,
				MatterResults,
				CustomFieldDefinitionFieldTypes,
				CustomFieldDefinitions,
				CustomFieldPresetResults
			);

		// Person and company records have separate endpoints, so the same command goes to
		// whichever one matches the contact kind.
		if (contactKind == ContactPacketKind.Person)
			await Concurrent_Http_Requests.InvokeAsync(() =>
				ApiClient.Person
				.UpdateAsync(entityId, request)
			);
		else
			await Concurrent_Http_Requests.InvokeAsync(() =>
				ApiClient.Company
				.UpdateAsync(entityId, request)
			);

		// Result is still null here, so the returned id is the contact's own target id: a contact
		// migrated as 42 yields Id 42.
		result ??=
			new JsonBase<long>()
			{
				Id = entityId
			};

		return result;
	}
}
