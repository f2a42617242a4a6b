/*
 * Turns each matter read from the matter cache into migration packets: the matter itself, one
 * participant per staff entry, a note, a category link and four contact-based custom field values.
 * Each group is emitted only when its include option is enabled, so any subset can be produced.
 * All packets hang off the same MatterId, which is derived once from the source id and reused as
 * the id, parent or participant, so the links line up across packet types.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	/// <summary>
	/// Each include option gates one block in ConvertItemAsync; disabling one skips only that
	/// packet type.
	/// </summary>
	required public Include_Matter Include_Matter { protected get; init; }
	required public Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	required public Include_MatterNote Include_MatterNote { protected get; init; }
	required public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }
	required public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	required public MatterCache Cache { protected get; init; }
	/// <summary>
	/// Client links keyed by source matter id; only the first linked client becomes the matter's
	/// client contact.
	/// </summary>
	required public MatterClientCache MatterClients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		string MatterId = GetMatterId(Input.Id);

		string MatterPacketType = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			// Only an exact textual match with the closed status gives Closed; every other status,
			// including unknown ones, maps to Current.
			PacketStatus Status = Input.Status.AsText().Equals(Matter.Status_Closed) ? PacketStatus.Closed : PacketStatus.Current;

			// A missing client yields null from FirstOrDefault, which is still passed to
			// GetContactId rather than skipped.
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = Status,
					Id = MatterId,
					ReferenceCode = Input.Display_Number ?? Constants.DefaultNote,
					Subject = Input.Case_Title,
					Description = Input.Synopsis,
					Date_Closed = Input.Closed_At,
					Date_Opened = Input.Opened_At,
					ClientContact =
					{
						Id = GetContactId(MatterClients.ByIds[Input.Id].FirstOrDefault()?.ContactId)
					},
					PracticeArea =
					{
						Id = GetPracticeAreaId(Input.PracticeAreaId),
					},
					Created =
					{
						At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Staff_Created ?? Constants.DefaultNote),
					},
					Updated =
					{
						At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
					},
				}
			}.Create();
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Each entry pairs a display position with a staff id; the packet id joins MatterId
			// with the position text, for example position 2 gives an id built from MatterId and
			// "2".
			foreach ((long SortIndex, string StaffId) in
				Input.Staff)
			{
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, $"{SortIndex}"),
						DisplayOrder = SortIndex,
						Matter =
						{
							Id = MatterId
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = StaffId,

							Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
						}
					}
				}.CreateIfValid();
			}
		}

		if (Include_MatterNote.IsEnabled())
		{
			// One note per matter, its id built from the shared systematic note id plus MatterId;
			// unlike the matter packet, Created.By gets no default when the creating staff value
			// is null.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Constants.SystematicNoteId, MatterId),
					Description = TextMember.FromText(Input.Special_Note ?? Constants.DefaultNote),
					Date = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
					Parent = PolymorphicIds.From(MatterId, MatterPacketType),
					Created =
					{
						At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Staff_Created),
					},
					Updated =
					{
						At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
					},
				}
			}.CreateIfValid();
		}

		if (Include_MatterCategoryParticipatingMatter.IsEnabled())
		{
			// The category id depends on both the group and its location, so one group in two
			// locations links to two categories.
			string MatterGroupId = GetMatterGroupId(Input.Group_Id, Input.GroupLocation_Id);

			yield return new Frame<MatterCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterGroupId, MatterId),
					MatterCategory =
					{
						Id = MatterGroupId,
					},
					Participant =
					{
						Type = MatterPacketType,
						Id = MatterId,
						Kind = MatterCategoryParticipatingEntityPacketKind.Child
					}
				}
			}.CreateIfValid();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Four fixed fields, each storing a contact id as its value; the packet id joins
			// MatterId, packet type and field name, giving one value per field per matter.
			foreach ((string CustomFieldValueId, string CustomFieldDefinitionTargetName) in
				new[]
				{
					(GetContactId(Input.BillToContactId), CustomFieldDefinitionPacketNames.BillingRecipient),
					(GetContactId(Input.JudgeContactId), CustomFieldDefinitionPacketNames.Judge),
					(GetContactId(Input.ReferredToContactId), CustomFieldDefinitionPacketNames.ReferredTo),
					(GetContactId(Input.ReferredByContactId), CustomFieldDefinitionPacketNames.ReferredBy)
				})
			{
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, MatterPacketType, CustomFieldDefinitionTargetName),
						Value = CustomFieldValueId,
						Parent = PolymorphicIds.From(MatterId, MatterPacketType),
						CustomFieldDefinition =
						{
							Id = GetStaticCustomFieldDefinitionId(MatterPacketType, CustomFieldDefinitionTargetName),
						}
					}
				}.CreateIfValid();
			}
		}
	}

	protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) =>
		 Cache;
}
