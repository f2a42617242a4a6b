/*
 * Sends one migrated matter record to the remote API as an upsert. It first maps the client
 * contact, practice area and stage source ids to the remote ids recorded by earlier injections. It
 * then normalizes status and dates and builds one command. The command is sent once per candidate
 * name, from most to least specific. After a response returns an id, the following attempts upsert
 * against that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.ZenleVik.Agents;
internal class MatterAgent: Agent<MatterPacket, Include_Matter, JsonBase<Int64>>
{
	public required Contact_Rows ContactRows { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, Int64> Contacts { protected get; init; }
	public required Map_Id_To_Result<MatterStagePacket, Int64> MatterStages { protected get; init; }
	public required Map_Id_To_Result<PracticeAreaPacket, Int64> PracticeAreas { protected get; init; }
	public required Map_Id_To_Result<UserPacket, Int64> Users { protected get; init; }
	protected override async Task<JsonBase<Int64>?> InjectItemAsync(
		Frame<MatterPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient,
		UserJson User
	)
	{
		JsonBase<Int64>? result = default;
		var ClientContactId = StorageAccess.GetIfPresentOrThrow(
			Input,
			Contacts,
			Input => Input.Final.ClientContact.Id
		);
		var PracticeAreaId = StorageAccess.GetIfPresentOrThrow(
			Input,
			PracticeAreas,
			Input => Input.Final.PracticeArea.Id
		);
		var MatterStageId = StorageAccess.GetIfPresentOrThrow(
			Input,
			MatterStages,
			Input => Input.Final.MatterStage.Id
		);
		var Date_Opened = Input.Final.Date_Opened;
		var Date_Closed = Input.Final.Date_Closed;
		// Active becomes Open; Closed and every other packet status become Closed.
		var Status = Input.Final.Status switch
		{
			PacketStatus.Active => MatterJsonStatus.Open,
			PacketStatus.Closed => MatterJsonStatus.Closed,
			_ => MatterJsonStatus.Closed,
		};
		// An open matter never sends a closing date, even if the source has one.
		if(Status == MatterJsonStatus.Open)
		{
			Date_Closed = default;
		}
		// An opening date later than the closing date is dropped rather than sent inconsistent.
		if(Date_Opened > Date_Closed)
		{
			Date_Opened = default;
		}
		var BrokenDown = new MatterCommand
		{
			Practice_Area_Reference = new()
			{
				Id = PracticeAreaId,
			},
			Billing_Contact = new()
			{
				Id = ClientContactId,
			},
			Case_Stage_Reference = new()
			{
				Id = MatterStageId,
			},
			Case_Number = Input.Final.ReferenceCode,
			Description = Input.Final.Description,
			Status = Status,
			Opened_Date = Date_Opened.ToOptional().NullIsMissing(),
			Closed_Date = Date_Closed.ToOptional().NullIsMissing()
		}.WithMeta(Context.Logger, Input.Final, Users);
		var Request = BrokenDown;
		var Id = Input.Result.Id;
		var Names = CreateCaseNames(Input);
		// With no names the loop below never runs, so the method returns null after logging.
		if (Names.IsEmpty())
		{
			Context.Logger.Error("Unable to create AttachedParamLegal filenames");
		}
		foreach(var CurrentName in Names)
		{
			Context.Logger.Information("Inject Matter {CaseName}", CurrentName);
			Request = Request with { Name = CurrentName };
			try
			{
				// `?? result` keeps the last non-null response when a call returns null.
				// Exceptions are logged and swallowed so the next name is still attempted.
				result = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Matter.UpsertAsync(Id, Request)).DefaultAwait() ?? result;
			}
			catch (ProtocolViolationException Exception)
			{
				Context.Logger.Warning("Unable to insert {CaseName}", CurrentName);
				Context.Logger.Warning(Exception);
			}
			catch (Exception Exception)
			{
				Context.Logger.Warning(Exception);
			}
			// A returned id replaces the source id, so later name attempts upsert that same remote
			// record.
			if (result?.Id is { } ResultId)
			{
				Id = $"{ResultId}";
			}
		}
		return result;
	}
	/// <summary>
	/// Builds candidate names by dropping parts from the end and joining the rest with JoinDash,
	/// skipping blank parts and duplicates. For example, with no subject, client "Client", id "M1"
	/// and row 5, the names are "Client-M1-5", "Client-M1" and "Client".
	/// </summary>
	private List<string> CreateCaseNames(Frame<MatterPacket> Input)
	{
		var result = new List<string>();
		var ClientType = Input.Final.Subject_Computed();
		var ClientName = "Unknown";
		// Falls back to "Unknown" when no contact row exists for the client id.
		if (ContactRows.ById.TryGetValue(Input.Final.ClientContact.Id, default!)?.Final is { } Output)
		{
			ClientName = Output.FullName_Computed();
		}
		var Id = Input.Id ?? "Unknown";
		var Row = $"{Input.Row}";
		// Without a subject the name omits the client type, and there is no type-only fallback.
		if(ClientType == StorageInterfaceExtensions.NoSubject)
		{
			var ReturnNames = new List<string>
			{
				new[] { ClientName, Id, Row }.WhereIsNotBlank().JoinDash(),
				new[] { ClientName, Id}.WhereIsNotBlank().JoinDash(),
				new[] { ClientName }.WhereIsNotBlank().JoinDash(),
			};
			result = ReturnNames.Distinct().WhereIsNotBlank().ToList();
			return result;
		}
		else
		{
			var ReturnNames = new List<string>
			{
				new[] { ClientType, ClientName, Id, Row }.WhereIsNotBlank().JoinDash(),
				new[] { ClientType, ClientName, Id}.WhereIsNotBlank().JoinDash(),
				new[] { ClientType, ClientName}.WhereIsNotBlank().JoinDash(),
				new[] { ClientType }.WhereIsNotBlank().JoinDash(),
			};
			result = ReturnNames.Distinct().WhereIsNotBlank().ToList();
			return result;
		}
	}
}
