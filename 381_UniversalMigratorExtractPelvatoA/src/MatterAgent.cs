/*
 * Turns each matter from the matter cache into a matter packet and up to three participating-user
 * packets, yielded as one async stream. GetItemsAsync supplies the matters. ConvertItemAsync joins
 * each matter to its cached detail record and the practice-area lookup, then emits packets gated
 * by the two include switches.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;


using System;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class MatterAgent
	: Agent<MatterJson, Include_Any>
{
	public required Include_Matter											Include_Matter							{ protected get; init; }
	public required Include_MatterParticipatingUser							Include_MatterParticipatingUser			{ protected get; init; }

	public required MatterApiCache											Cache									{ protected get; init; }
	public required MatterGetApiCache 										GetCache 								{ protected get; init; }
	/// <summary>
	/// Queried by matter type id only to test whether the raw id is known; the packet stores an id,
	/// never the looked-up entry.
	/// </summary>
	public required MatterTypeApiCache_ByMatterTypeId 						PracticeAreas 							{ protected get; init; }

	
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		MatterJson												Input, 
		QueryExtractorInputContext								InputContext
	)
	{
		// A null matter id becomes an empty string. This one value keys the matter packet, each
		// participant packet's matter link and its aggregate id.
		string																	lk_Id											= Input.Id	?? "";
			
		if(Include_Matter.IsEnabled(false))
		{
			// Detail record from the GET cache, or null when this matter is absent from it, which
			// leaves the closed and opened dates below null.
			MatterGetJson?															lk_GetInput										= GetCache.ById.TryGetValue(Input.Id, null);

			// Closed and cancelled matters both map to Closed, and any unlisted status falls back
			// to Pending. The practice area keeps the raw matter type id when PracticeAreas has an
			// entry for it, otherwise the MatterTypeId_WithoutLocation result, otherwise an empty
			// string.
			object																	packet											=
				new
				{
					Input,
					GetInput										= lk_GetInput,
								
				}
				.Pipe(Serialize)
				.Pipe(i => new Frame<MatterPacket>
				{
					Original =
					{
						Status										=
							Input.Status switch
							{
								MatterJsonStatus.NewMatter				=> PacketStatus.Pending,
								MatterJsonStatus.UpdatedMatter			=> PacketStatus.Updated,
								MatterJsonStatus.MatterClosed			=> PacketStatus.Closed,
								MatterJsonStatus.MatterCancelled		=> PacketStatus.Closed,
								MatterJsonStatus.MatterDeleted			=> PacketStatus.Deleted,
								_ => PacketStatus.Pending,
							},

						Id												= lk_Id,
						ReferenceCode									= Input.MatterNumber	?? "",
						Description										= Input.Description		?? "",
						Date_Closed										= lk_GetInput?.ClosedDate,
						Date_Opened										= lk_GetInput?.OpenedDate,
						ClientContact									= { Id = Input.ClientCustomerIds.EmptyIfNull().Coalesce() },
						PracticeArea									= { Id = PracticeAreas.ByIds[Input.MatterTypeId ?? ""].FirstOrDefault() is not null ? Input.MatterTypeId ?? "" : MatterTypeId_WithoutLocation(Input.MatterTypeId) ?? ""},
						Updated											= { At = Input.MatterLastUpdated },
					},
								
					Source =
					{
						Content											= Serialize(i),
						View_Url										= GetViewUrl(Input),
					},
				})
				.Pipe(FrameExtensions.Create)
			;
					
					
			yield return packet;
		}
			
			
				
				
				
		(bool Include, string? Input, string DefaultRoleName)[] Mappings =
		[
			(Include_MatterParticipatingUser.IsEnabled(false), Input.AttorneyResponsibleId, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			(Include_MatterParticipatingUser.IsEnabled(false), Input.PersonAssistingId, CustomFieldDefinitionPacketNames.AssistingAttorney),
			(Include_MatterParticipatingUser.IsEnabled(false), Input.OriginatingAttorneyId, CustomFieldDefinitionPacketNames.OriginatingAttorney),
		];
			
			
		// All three roles share the one participant switch. Aggregating the matter id with the
		// role name gives each role its own packet id per matter. A role with no person id still
		// gets a packet with an empty participant id, which is passed to CreateIfValid.
		foreach(var i in Mappings)
		{
			if(!i.Include)
			{
				continue;
			}
				
			object																	packet											=
				new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id												= Frame.AggregateId(lk_Id, i.DefaultRoleName),
						Matter											= { Id = lk_Id },
						Participant 									=
						{
							Type										= MigrationDbContextTables.UserPacket,
							Id											= i.Input ?? "",
							Role										= i.DefaultRoleName,
						},
					},
				}
				.Pipe(FrameExtensions.CreateIfValid)
			;
			
			yield return packet;
		}
	}

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync
	(
		CancellationToken													Token
	)
	{
		// The matter cache itself is streamed as the item source.
		return Cache;
	}
}
