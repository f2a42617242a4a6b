/*
 * Injects one matter into a document library as a matter custom value under its client, plus a
 * workspace tagged with both. InjectItemAsync resolves the client through the Contacts map and
 * ContactRows cache, checks that the practice area resolves, and builds names and descriptions. If
 * no earlier result id exists, it finds or creates the custom value and workspace according to the
 * merge and create flags. Otherwise it updates both. A result comes back only when both objects
 * are in hand.
 */
using System.Text.Json;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal partial class MatterAgent : Agent<
	MatterPacket,
	MatterResult,
	Include_Matter
	>
{
	public required Merge_Matters ShouldMerge { protected get; init; }
	public required Create_Matters ShouldCreate { protected get; init; }
	
	public required Map_Id_To_Result<
		ContactPacket,
		string
		> Contacts { protected get; init; }

	public required Map_Id_To_Result<
		PracticeAreaPacket,
		string
		> PracticeAreas { protected get; init; }
	
	public required LazyRowCache<ContactPacket> ContactRows
	{ protected get; init; }

	/// <summary>
	/// When merging is enabled, the base limit is replaced by AgentConcurrency.None, so each
	/// search-then-create sequence runs without other groups alongside it.
	/// </summary>
	protected override int Maximum_Concurrent_Groups() {
		var ret = base.Maximum_Concurrent_Groups();
		if (ShouldMerge
			.IsEnabled())
			ret = AgentConcurrency.None;
		return ret;
	}
	
	protected override async Task<MatterResult>
	?InjectItemAsync(
		Frame<MatterPacket> Input,
		AgentContext Context
		)
	{
		var ret_custom = default(CustomJson);
		var ret_workspace = default(WorkspaceSummaryJson);
		var ret = default(MatterResult);

		var ReferenceCode
			= GetSafeReferenceCode(Input.Final.ReferenceCode);

		// Yields the client's injected id, looked up in Contacts by the input's client contact id;
		// this becomes the parent of the custom value and the workspace's Custom1.
		var ClientId = StorageAccess.GetOrThrow(
			Input
				,
			Contacts
				,
			x => x.Final.ClientContact.Id
				,
			x => x.Final.ClientContact.Id
				);
		var ClientRow = await ContactRows.GetByIdAsync(
			Input.Final.ClientContact.Id,
			Contacts,
			default
			).DefaultAwait();

		// The return value is not kept; the call is made only for its check on the practice area
		// mapping.
		StorageAccess.GetIfPresentOrThrow(
			Input
				,
			PracticeAreas
				,
			x => x.Final.PracticeArea.Id
				,
			x => x.Final.PracticeArea.Id
				);

		var Custom_Descrption
			= Input.Final.ReferenceCodeAndSubject_Computed()
			.EllipsizeRight
			(ApiLimits
				.Custom_Descrption_Length
				);
		var Custom_Descrption2
			= Input.Final.SubjectAndDescription_Computed()
				.EllipsizeRight(ApiLimits
				.Custom_Descrption_Length
				);
		var Custom_Descrption3
			= Input.Final.Subject_Computed()
				.EllipsizeRight(
					ApiLimits
						.Custom_Descrption_Length
					);
		var Client_Reference_Code
			= ClientRow.ReferenceCode
			?? NO;
		var Matter_Reference_Code
			= Input.Final.ReferenceCode
			?? NO;
		var Client_Name
			= ClientRow
			.FullName_Computed()
				.EllipsizeRight(50);
		var Matter_Name = Input.Final.Subject_Computed()
			.EllipsizeRight(50);
		// Client and matter names are each capped at 50 characters; codes "C1" and "M7", client
		// "Acme" and subject "Lease" give "C1 M7 Acme Lease".
		var Workspace_Name = $"{Client_Reference_Code} {
			Matter_Reference_Code} {
			Client_Name} {
			Matter_Name}";
		var Workspace_Description = Input.Final
			.Description_Or_Subject()
			.EllipsizeRight(ApiLimits
				.Custom_Descrption_Length
				);
		
		Context.Logger.Information(PAD);
		Context.Logger.Information(
			$"R1: {ReferenceCode}"
			);
		Context.Logger.Information(
			$"R2: {Custom_Descrption3}"
			);
		Context.Logger.Information(
			$"R3: {Workspace_Name}"
			);
		Context.Logger.Information(
			$"R4: {Client_Reference_Code}"
			);
		Context.Logger.Information(
			$"R5: {Client_Name}"
			);
		Context.Logger.Information(
			$"R6: {Matter_Reference_Code}"
			);
		Context.Logger.Information(
			$"R7: {Matter_Name}"
			);
		Context.Logger.Information(
			$"R8: {Workspace_Description}"
			);

		// A blank result id means the matter was not injected before, so it is looked up or
		// created rather than updated.
		if (Input.Result.Id.IsBlank())
		{
			Context.Logger.Information("+++++++++++++++");
			// The reference code becomes the custom value's Id, so a blank one stops the item
			// here.
			if (ReferenceCode.IsBlank())
				throw FrameExceptions
					.InvalidValue(
						ReferenceCode
						, nameof(ReferenceCode)
						);
			
			Context.Logger.LogFlag(
				ShouldMerge);
			if (ShouldMerge.IsEnabled())
			{
				Context.Logger.Information(
					$"Searching for `{
					ReferenceCode}` for client `{
					ClientId}`");
				// Lists every matter value under this client and keeps the first whose Id text
				// equals the reference code; null if none matches.
				ret_custom ??= (await Context.ApiClient
						.Custom
						.List(
							Context.User.Customer_Id,
							Context.Library.Id,
							CustomFieldDefinitions.Matter,
							ClientId
							)
						.ToListAsync(
							Context.Token)
						.DefaultAwait()
						)
					.Where(
						x => x.Id.AsText()
							.Equals(
								ReferenceCode)
						).FirstOrDefault();
			}
			
			Context.Logger.LogFlag(
				ShouldCreate);
			// Creates only when merging is off or the search found nothing; with both flags off,
			// ret_custom stays null and no workspace is touched.
			if (ShouldCreate.IsEnabled()
				&& ret_custom is null
				)
			{
				var Request
					= new AddCustomCommand
				{
					Id = ReferenceCode,

					Description = Custom_Descrption3,
					Hipaa = false,
					Enabled = true,

					Parent_Id = ClientId
					};
				ret_custom = await Context.ApiClient
					.Custom
					.AddAsync(
						Context.User.Customer_Id,
						Context.Library.Id,
						CustomFieldDefinitions.Matter,
						Request,
						default).DefaultAwait();
			}

			if (ret_custom is not null)
			{
				Context.Logger.LogFlag(
					ShouldMerge);
				if (ShouldMerge.IsEnabled()
					&& ret_workspace is null)
				{
					// Reuses a workspace whose Custom1 is the client id and Custom2 is the found
					// or created value's Id, scanning every workspace in the library.
					ret_workspace = (await Context.ApiClient
							.Workspace
							.List(
								Context.User.Customer_Id,
								Context.Library.Id
								)
							.ToListAsync()
							.DefaultAwait())
						.Where(x => x.Custom1.AsText()
							.Equals(ClientId)
							&&

								x.Custom2.AsText()
							.Equals(ret_custom.Id)
							)
						.FirstOrDefault();
				}
				
				Context.Logger.LogFlag(
					ShouldCreate);
				if (ShouldCreate
					.IsEnabled() &&
					ret_workspace is null)
				{
					// New workspaces are linked by Custom1 and Custom2 and get "Private" default
					// security.
					var Request
						= new AddWorkspaceCommand
					{
						Custom1 = ClientId,
						Custom2 = ReferenceCode,
						Name = Workspace_Name,
						Description = Workspace_Description,
						Default_Security = "Private",
					};
					ret_workspace = await Context.ApiClient
						.Workspace.AddAsync(
							Context.User.Customer_Id,
							Context.Library.Id,
							Request,
							default
							).DefaultAwait();
				}
			}
		}

		if (Input.Result.Id.IsNotBlank())
		{
			Context.Logger.Information(
				$"St: Result.Id is not blank - mode is update");
			// The earlier result id must parse as a MatterResultId; it supplies the Workspace_Id
			// used for the workspace update below.
			if (!MatterResultId.TryParse(
				Input.Result.Id
				, null
				, out var result_id)
				)
				throw new
					UnparsableResultIdException();
			Context.Logger.Information(
				$"Sx: result_id is well-formed");
			// The update resends the same fields that creation uses, including the parent client
			// id.
			var Request
				= new AddCustomCommand
			{
				Id = ReferenceCode,

				Description = Custom_Descrption3,
				Hipaa = false,
				Enabled = true,

				Parent_Id = ClientId
				};
			ret_custom = await Context.ApiClient
				.Custom
				.UpdateAsync(
					Context.User.Customer_Id,
					Context.Library.Id,
					CustomFieldDefinitions.Matter,
					Request,
					default).DefaultAwait();
			Context.Logger.Information(
				$"Sb: updated custom");
			// Only the name and description are sent, so the workspace's custom links and security
			// are not part of the update.
			var WSRequest = new
				AddWorkspaceCommand
			{
				Name = Workspace_Name,
				Description = Workspace_Description
					,
				};
			ret_workspace = await Context.ApiClient
				.Workspace.UpdateAsync(
					Context.User.Customer_Id,
					Context.Library.Id,
					result_id.Workspace_Id,
					WSRequest,
					default
					).DefaultAwait();
		}

#pragma warning disable S2589
		// If either object is missing, for example because both flags were off on the create path,
		// the method returns null.
		if (ret_custom is not null
			&& ret_workspace is not null
			)
#pragma warning restore S2589
			ret = new()
			{
				Custom2 = ret_custom,
				Workspace = ret_workspace
				};

		return ret;
	}
}
