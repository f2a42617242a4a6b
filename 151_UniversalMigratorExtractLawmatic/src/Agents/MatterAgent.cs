/*
 * Turns each matter record read from a cache into a stream of migration frames: a matter packet,
 * links to participating users for the originating, lead and assigned-staff attorneys, and custom
 * field values. Each group is checked against its own include switch for every item, so any
 * combination can be produced. GetItemsAsync supplies the records, and ConvertItemAsync yields the
 * frames for one record at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Lawmatics.Agents;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter                 Include_Matter                 { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		string id = GetId(Input);

		if (Include_Matter.IsEnabled())
		{
			// The client contact is the first non-blank id among the contact and the company, so
			// when a matter has both, the contact is used.
			string from = new[]
			               {
				               GetId(Input.Relationships?.Contact), GetId(Input.Relationships?.Company)
			               }.WhereIsNotBlank()
			                .Coalesce();

			// Status maps Open to Active, Closed to Inactive and Lead to Preview, and any other
			// value, including a missing one, to Active. Date_Closed takes Updated_At for every
			// status other than Open or Lead, which covers Closed, null and unknown values. Both
			// ReferenceCode and Subject take the case title.
			Frame newRow = new Frame<MatterPacket>
			               {
				               Original =
				               {
					               Status           =
						               Input.Attributes?.Status switch
						               {
							               MatterJsonStatus.Open   => PacketStatus.Active,
							               MatterJsonStatus.Closed => PacketStatus.Inactive,
							               MatterJsonStatus.Lead   => PacketStatus.Preview,
							               _                       => PacketStatus.Active
						               },
					               Id               = id,
					               ReferenceCode    = Input.Attributes?.Case_Title ?? "",
					               Subject          = Input.Attributes?.Case_Title ?? "",
					               Date_Opened      = Input.Attributes?.Created_At,
					               Date_Closed      =
						               Input.Attributes?.Status is not (MatterJsonStatus.Open or MatterJsonStatus.Lead)
						               ? Input.Attributes?.Updated_At
						               : null,
					               Description      = Input.Attributes?.Case_Blurb ?? "",
					               ClientContact    = { Id = from },
					               MatterStage      = { Id = GetId(Input.Relationships?.Stage?.Data) }
				               },
				               Source =
				               {
					               Content  = Serialize(Input),
					               View_Url = GetViewUri(Input)
				               }
			               }.WithMeta(Input)
			                .Create();

			yield return newRow;
		}


		// The originating and lead attorneys each give one link row. Both rows follow the
		// participating-user switch. The row id joins the matter id with the role name, so each
		// role has one id per matter.
		foreach ((bool isEnabled, string? customFieldValue, string assignToPacketName, string assignAsRoleName) in new (bool isEnabled, string?, string assignToPacketName, string assignAsRoleName)[]
		                                                                                                                {
			                                                                                                                (Include_MatterParticipatingUser.IsEnabled(), GetId(Input.Relationships?.Originating_Attorney),    MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.OriginatingAttorney), (Include_MatterParticipatingUser.IsEnabled(), GetId(Input.Relationships?.Lead_Attorney),           MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney)
			                                                                                                                })
		{
			if (!isEnabled)
			{
				continue;
			}

			// CreateIfValid returns a nullable frame, and that result is yielded unchanged.
			Frame? newRow = new Frame<MatterParticipatingEntityPacket>
			                {
				Original =
				{
					Id          = Frame.AggregateId(id, assignAsRoleName),
					Matter      = { Id = id },
					Participant =
					{
						Id   = customFieldValue,
						Type = assignToPacketName,
						Role = assignAsRoleName
					}
				}
			}.CreateIfValid();

			yield return newRow;
		}


		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// A missing relationship or data list gives an empty sequence, so no assisting rows
			// are made. Each row id joins the matter id with the staff id, so a staff member
			// listed twice gets the same id both times.
			foreach (var assistingAttorney in Input.Relationships?.Assigned_Staff?.Data.EmptyIfNull() ?? [])
			{
				string newId = GetId(assistingAttorney);

				Frame? newRow = new Frame<MatterParticipatingEntityPacket>
				                {
					Original =
					{
						Id          = Frame.AggregateId(id, newId),
						Matter      = { Id = id },
						Participant =
						{
							Id   = newId,
							Type = MigrationDbContextTables.UserPacket,
							Role = CustomFieldDefinitionPacketNames.AssistingAttorney
						}
					}
				}.CreateIfValid();

				yield return newRow;
			}
		}


		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Passes both the whole matter and its raw custom field values, and relays each frame
			// as it arrives.
			await foreach (var newRow in GetCustomFieldValuesAsync(Input, Input.Attributes?.Custom_Field_Values)
				                             .DefaultAwait())
			{
				yield return newRow;
			}
		}
	}

	/// <summary>
	/// The cache is returned directly as the async sequence of matters.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
