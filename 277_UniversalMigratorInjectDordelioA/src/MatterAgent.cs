/*
 * Creates one target matter per source matter frame through the default API client, translating
 * the source's client contact, practice area and matter stage into target ids through the injected
 * maps. When no stage id comes back from the map, it falls back to a cached stage whose title
 * matches a default open or closed status name. After the matter is inserted, the client contact
 * is linked to it as a participant; a failure there is logged and ignored, so the created matter
 * is still returned. If there is no default client, nothing is sent and null is returned.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

using Reusable;

using Reusable.Extensions;
using Reusable.OneOf;

using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Dordelio;
using UniversalMigrator.Common.Dordelio.Caching;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

class MatterAgent : Agent<MatterPacket, Include_Matter>
{
	public required Map_Id_To_Result<ContactPacket, string> Contacts
	{
		protected get;
		init;
	}

	public required Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreas
	{
		protected get;
		init;
	}

	public required Map_Id_To_Result<MatterStagePacket, string> MatterStages
	{
		protected get;
		init;
	}

	public required MatterStageCache MatterStageCache
	{
		protected get;
		init;
	}

	protected override async Task<object> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		MatterJson Item = null;

		ApiClient? Client = ApiClients.DefaultClient;
		if (Client is not null)
		{
			string? ClientContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.ClientContact.Id);
			string? PracticeAreaId = StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, x => x.Final.PracticeArea.Id);
			string? MatterStageId = StorageAccess.GetIfPresentOrThrow(Input, MatterStages, x => x.Final.MatterStage.Id);
			// With a blank stage id, Closed status picks the closed default name and every other
			// status picks the open one; the first cached stage with that title supplies the id,
			// or null if none matches.
			if (MatterStageId.IsBlank())
			{
				string TargetStatus = Input.Final.Status switch
				{
					PacketStatus.Closed => Constants.DefaultCaseStatusNames.Closed,
					_ => Constants.DefaultCaseStatusNames.Open,
				};

				MatterStageId = MatterStageCache.SafeValues
					.Where(x => x.Title.AsText().Equals(TargetStatus))
					.FirstOrDefault()?.CaseStatusId;
			}

			MatterCommand Command = new MatterCommand()
			{
				CaseTitle = Input.Final.Subject_Computed(),
				CaseOpenDate = Input.Final.Date_Opened
			}.WithMeta(Input);

			// Practice area and stage are set only when non-blank, so a missing mapping leaves the
			// field unset instead of sending an empty id.
			if (PracticeAreaId.IsNotBlank())
			{
				Command = Command with { CaseTypeId = PracticeAreaId };
			}

			if (MatterStageId.IsNotBlank())
			{
				Command = Command with { CaseStatusId = MatterStageId };
			}

			Context.Logger.Information("Creating matter {@Command}", Command);

			Item = await Client.Matters.InsertAsync(Command).DefaultAwait();

			// Linking needs both a returned matter, for its CaseId, and a non-blank client contact
			// id; if the insert returns null, linking is skipped and null is returned.
			if (Item is not null && ClientContactId.IsNotBlank())
			{
				MatterParticipatingContactCommand Command2 = new MatterParticipatingContactCommand()
				{
					CaseId = Item.CaseId,
					ContactId = ClientContactId,
					RoleOnCase = MatterParticipatingContactRoles.Client
				}.WithMeta(Input);

				try
				{
					Context.Logger.Information("Linking client contact {@Command}", Command2);
					_ = await Client.MatterParticipatingContacts.InsertAsync(Command2).DefaultAwait();
				}
				catch (Exception E)
				{
					E.Ignore();
					Context.Logger.Error(E);
				}
			}
		}

		return Item!;
	}
}
