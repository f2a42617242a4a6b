/*
 * Turns each matter frame into a matter command and upserts it through a Seltalio API client. The
 * required lookup maps convert the frame's client contact and practice area ids into target ids.
 * The status picklist cache supplies the status value. All these properties are set at
 * initialisation, so they are available whenever InjectItemAsync runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Connectivity.SalesForceBase;

using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using Include = UniversalMigrator.Agents.Include_Matter;
using ApiClient = UniversalMigrator.Connectivity.Seltalio.ApiClient;
using Packet = UniversalMigrator.Storage.MatterPacket;
using Document = UniversalMigrator.Connectivity.Seltalio.Json.MatterJson;
using DocumentCommand = UniversalMigrator.Connectivity.Seltalio.Json.MatterCommand;
using UniversalMigrator.Common.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio.Agents;

/// <summary>
/// Loads matter records into seltalio_pm matters, using the client, practice area and status lookups
/// below.
/// </summary>
[Agent<Include>()]
internal class MatterAgent
	: Agent<
		Packet,
		Document,
		Include
		>
{
	/// <summary>
	/// Holds the open and closed status entries; either entry may be absent, in which case the
	/// matter is sent with a null status.
	/// </summary>
	public required MatterStatusPicklistCache StatusList
	{
		protected get; init;
	}



	public required Map_Id_To_Result<PracticeAreaPacket, String> PracticeAreas
	{
		protected get; init;
	}

	public required Map_Id_To_Result<ContactPacket, String> Contacts
	{
		protected get; init;
	}

	public required Map_Id_To_Result<UserPacket, String> Users
	{
		protected get; init;
	}


	protected override async Task<MatterJson?> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		DocumentCommand Command;
		String? Input_PracticeArea_Id;
		String? Input_Contact_Id;
		String? StatusValue;

		// With no usable client the method returns null without building or sending a command.
		ApiClient? ApiClient = ApiClients.BestOrAny(Input);
		if (ApiClient == null)
			return null;

		Input_Contact_Id = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.ClientContact.Id);
		// This uses the "if present" lookup, so a matter without a practice area can still be
		// sent, with a null case type.
		Input_PracticeArea_Id = StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, x => x.Final.PracticeArea.Id);
		// Any status other than Closed, including pending, maps to the open entry.
		if (Input.Final.Status == PacketStatus.Closed)
			StatusValue = StatusList.Item_Closed?.Value;
		else
			StatusValue = StatusList.Item_Open?.Value;

		Command = new DocumentCommand()
		{
			seltalio_pm__Case_Type__c = Input_PracticeArea_Id,
			seltalio_pm__Client__c = Input_Contact_Id,

			seltalio_pm__Description__c = Input.Final.Description,

			seltalio_pm__Display_Name__c = Input.Final.ReferenceCode,
			seltalio_pm__Open_Date__c = Input.Final.Date_Opened,
			seltalio_pm__Closed_Date__c = Input.Final.Date_Closed,
			seltalio_pm__Pending_Date__c = Input.Final.Date_Pended,
			seltalio_pm__Status__c = StatusValue,
		};

		// The upsert is keyed by Input.Result.Id, the id held in the frame's result.
		return await ApiClient.Matter.UpsertDynamicAsync(Input.Result.Id, Command);
	}
}
