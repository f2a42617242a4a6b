/*
 * Builds a Clio matter request from a migrated matter frame, then creates or updates the matter
 * through the Clio API and returns the matter JSON that comes back. The client contact and
 * practice area ids are looked up through StorageAccess in the Contacts and PracticeAreas result
 * maps. Packet status is mapped to a Clio matter status. A closed or pending matter with no
 * matching date gets a placeholder date. Whether the call creates or updates depends on whether
 * the frame already holds a result id.
 */
using System;
using System.Threading.Tasks;

using CYNOVIA.Clio.Entities.Json;
using static CYNOVIA.Clio.Http.Configuration;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class MatterAgent : Agent<MatterPacket, MatterJson, Include_Matter>
{
	public required Map_Id_To_Result<UserPacket, long> Users
	{
		protected get;
		init;
	}

	public required Map_Id_To_Result<ContactPacket, long> Contacts
	{
		protected get;
		init;
	}

	public required Map_Id_To_Result<PracticeAreaPacket, long> PracticeAreas
	{
		protected get;
		init;
	}

	protected override int Maximum_Concurrent_Groups()
	{
		return AgentConcurrency.None;
	}

	protected override async Task<MatterJson> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		long ClientContactId = StorageAccess.GetOrThrow(Input, Contacts, _ => _.Final.ClientContact.Id);

		long? PracticeAreaId = StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, _ => _.Final.PracticeArea.Id);
		// Any status other than Active, Closed or Pending falls through to Closed, which then goes
		// through the close-date default below.
		MatterJsonStatus Status = Input.Final.Status switch
		{
			PacketStatus.Active => MatterJsonStatus.Open,
			PacketStatus.Closed => MatterJsonStatus.Closed,
			PacketStatus.Pending => MatterJsonStatus.Pending,
			_ => MatterJsonStatus.Closed,
		};
		// The combined subject and description is cut to the Clio matter description limit by
		// Ellipsize.
		string? Description = Input.Final.SubjectAndDescription_Computed().Ellipsize(Matters.Description.MaxLength);

		DateTimeOffset? Opened = Input.Final.Date_Opened;
		DateTimeOffset? Closed = Input.Final.Date_Closed;
		DateTimeOffset? Pended = Input.Final.Date_Pended;

		// A status without its date gets DateTimeOffsets.UnknownMin instead. For example, status
		// Closed with no Date_Closed sends Close_Date = UnknownMin, while a missing Open_Date
		// still stays null.
		if (Status is MatterJsonStatus.Closed && !Closed.HasValue)
		{
			Closed = DateTimeOffsets.UnknownMin;
		}
		else if (Status is MatterJsonStatus.Pending && !Pended.HasValue)
		{
			Pended = DateTimeOffsets.UnknownMin;
		}

		MatterRequest Body_New = new()
		{
			Client_Id = ClientContactId,

			Practice_Area_Id = PracticeAreaId,

			Description = Description,

			Status = Status,

			Display_Number = Input.Final.ReferenceCode,
			Custom_Number = Input.Final.ReferenceCode,

			Open_Date = Opened,
			Close_Date = Closed,
			Pending_Date = Pended,
		};

		// A blank Result.Id sends AddItem. Otherwise the id is parsed as a long and sent to
		// UpdateItem, and an id that does not parse throws UnparsableResultIdException. No client
		// from BestOrAny throws NoValidApiClientException.
		MatterJson? Creation = ApiClients.BestOrAny(Input) switch
		{
			{ } Client =>
				Input.Result.Id.IsBlank() switch
				{
					true => (
						await Client
							.WithoutCaching
							.Matters
							.AddItem
							.ByData(Body_New)
							.AsDataOrExceptionAsync()
							.DefaultAwait()
						),
					false => (
						Input.Result.Id.Parse().AsLong().TryGetValue() switch
						{
							long Id => (
								await Client
									.WithoutCaching
									.Matters
									.UpdateItem
									.WithId(Id)
									.ByData(Body_New)
									.AsDataOrExceptionAsync()
									.DefaultAwait()
								),
							null => throw new UnparsableResultIdException(),
						}
					)
				},

			null => throw new NoValidApiClientException(),
		};

		return Creation;
	}
}
