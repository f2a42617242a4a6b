/*
 * Turns each legacy matter record into a series of migration packets. These are the matter itself,
 * a judge contact link, a responsible-attorney user link, three notes and a fixed list of custom
 * field values. Each kind of output has its own include flag, read with a default of false, so an
 * unset flag yields nothing of that kind. Every packet is keyed from one matter id computed at the
 * start, used as a packet id, as a parent, or as a prefix for child ids. The injected gender cache
 * is used only to resolve the three gender custom fields.
 */
using System;
using System.Collections.Generic;
using SystemExtensions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Memory;
using UniversalMigrator.Storage;
using static System.DateTimeExtensions;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

/// <summary>
/// All dependencies are required init-only properties with protected getters, so they must be set
/// when the agent is constructed and only this agent or a subclass reads them.
/// </summary>
internal class MatterAgent : Agent<Matter, Include_Any>
{
	/// <summary>
	/// The five include properties each gate one block of ConvertItemAsync, in the order the blocks
	/// run.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	
	/// <summary>
	/// Consulted only in the custom field block, where each gender reference code is resolved
	/// through it.
	/// </summary>
	public required GenderCache_ByReferenceCode Genders { protected get; init; }

	/// <summary>
	/// An async iterator, so packets are built lazily as the caller pulls them, and the caller sees
	/// them in block order: matter, judge link, attorney link, notes, custom values.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// Computed once so that every packet from this record points at the same matter id.
		string MatterId = GetMatterId(Input.Id);
		// Serves both as the parent type for notes and custom values and as the scope for looking
		// up custom field definitions.
		string MatterPacketType = MigrationDbContextTables.MatterPacket;
		
		if (FlagOptions.IsEnabled(Include_Matter, false))
		{
			// Only Open becomes Active; every other status value, including any unexpected one,
			// becomes Closed.
			PacketStatus Status = Input.Status == MatterStatus.Open
				? PacketStatus.Active
				: PacketStatus.Closed;

			// Both dates are shifted into the target time zone, and the raw source content is
			// serialized into Source beside the mapped fields. This is the only packet built with
			// Create rather than CreateIfValid.
			yield return new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Status,
					Id = MatterId,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),
					MatterStage = { Id = GetMatterStageId(Input.Stage_Id) },
					PracticeArea = { Id = GetPracticeAreaId(Input.PracticeArea_Id) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content)
				}
			}
			.Create();
		}
		
		if (FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
		{
			// The link id combines the matter id with the judge id, giving each matter its own
			// judge link id.
			yield return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.PrefixId(MatterId, Input.Judge_Id),
					Matter = { Id = MatterId },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id   = GetJudgeId(Input.Judge_Id),
						Role = ContactCategoryPacketNames.Judge
					},
				}
			}
			.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_MatterParticipatingUser, false))
		{
			// This link uses the bare matter id as its id, so a matter yields at most one
			// responsible-attorney link.
			yield return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = MatterId,
					Matter = { Id = MatterId },
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id   = GetUserId(Input.ResponsibleAttorney_Id),
						Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
					},
				}
			}
			.CreateIfValid();
		}
		
		// The three note columns are given fixed positions 1, 2 and 3, and a note is emitted per
		// column even if a column is empty, leaving CreateIfValid to judge each one.
		if (FlagOptions.IsEnabled(Include_MatterNote, false))
		{
			(string Note_Re2, int Seq)[] Notes =
			[
				(Input.Note_Re2,    1),
				(Input.Note_Captdef, 2),
				(Input.Note_Captpl,  3)
			];

			// The position is used both as the display order and as the id suffix; for example,
			// the second note gets PrefixId(MatterId, 2).
			foreach ((string Note, int Order) in Notes)
			{
				yield return new Frame<NotePacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(MatterId, Order),
						DisplayOrder = Order,
						Description = TextMember.FromText(Note),
						Parent = PolymorphicIds.From(MatterId, MatterPacketType)
					}
				}
				.CreateIfValid();
			}
		}
		
		// Each entry pairs a custom field definition id with the value to store for this matter.
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue, false))
		{
			// Most values are copied as strings. Court and status are mapped through lookups, and
			// the three gender fields use a separate definition lookup plus the gender cache.
			var CustomFieldValues = new[]
			{
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.SocialSecurityNumber),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Ssn)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_IsGovernment),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_IsGovernment)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.Accident_Date),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_AccidentDate)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.Settlement_Date),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_SettlementDate)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Priority),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Priority)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.Settlement_Amount),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_SettlementAmount)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_EstimatedMatterValue),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_EstimatedMatterValue)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_ValueHigh),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_ValueHigh)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_ValueLow),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_ValueLow)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Accident_Address),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Accident_Address)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Address),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Address)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Harm),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Harm)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Accident_CityState),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Accident_CityState)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Cal),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Cal)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_CaseType),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_CaseType)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.File_Number),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Filenum)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Index),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Index)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_Named),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_Named)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_RetainerNumber),
					CustomFieldValuePacket.StringValue(Input.Custom_Matter_RetainerNumber)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionPacketNames.Court),
					GetCourtId(Input.Custom_Matter_Court_id)
				),
				(
					GetStaticCustomFieldDefinitionId(MatterPacketType, Custom_Matter_MatterStatus),
					GetMatterStatusPresetId(Input.Status)
				),
				(
					GetCustomField_GenderId(MatterPacketType, CustomFieldDefinitionPacketNames.Gender),
					GetGenderId_ByReferenceCode(Genders, MatterPacketType, CustomFieldDefinitionPacketNames.Gender, Input.Custom_Matter_GenderReferenceCode)
				),
				(
					GetCustomField_GenderId(MatterPacketType, Custom_Matter_Gender_A),
					GetGenderId_ByReferenceCode(Genders, MatterPacketType, Custom_Matter_Gender_A, Input.Custom_Matter_Gender_A_ReferenceCode)
				),
				(
					GetCustomField_GenderId(MatterPacketType, Custom_Matter_Gender_D),
					GetGenderId_ByReferenceCode(Genders, MatterPacketType, Custom_Matter_Gender_D, Input.Custom_Matter_Gender_D_ReferenceCode)
				),
			};

			// Each value id is the definition id prefixed onto the matter id, so one field has one
			// value per matter, and each pair goes through CreateIfValid on its own.
			foreach ((string CustomFieldDefinitionId, string CustomFieldValue) in CustomFieldValues)
			{
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(CustomFieldDefinitionId, MatterId),
						Value = CustomFieldValue,
						Parent = PolymorphicIds.From(MatterId, MatterPacketType),
						CustomFieldDefinition = { Id = CustomFieldDefinitionId }
					}
				}
				.CreateIfValid();
			}
		}
	}
}
