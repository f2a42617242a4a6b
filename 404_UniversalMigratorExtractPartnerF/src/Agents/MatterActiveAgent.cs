/*
 * Turns one active matter record into a stream of migration packets: the matter itself, its office
 * link, its participating users, a note and custom field values. Each group is emitted only when
 * its include switch is enabled, in that fixed order. All the packets derive their ids from the
 * same matter id, so the later ones can point back at the matter. The contact cache is read only
 * to borrow a client's reference code when the matter has none.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class MatterActiveAgent : Agent<MatterActive, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	/// <summary>
	/// Looked up by client id to get a fallback reference code for matters whose own code is blank.
	/// </summary>
	public required ContactCache Contacts { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterActive Input, QueryExtractorInputContext InputContext)
	{
		// Reused as the id of the matter, office-link and note packets, and as the prefix of the
		// participant and custom-value ids.
		var matterId = GetMatterActiveId(Input.Id);

		// The matter table type, used as the parent or participant type wherever a packet refers
		// back to this matter.
		var participantType = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			var referenceCode = Input.ReferenceCode;
			if (referenceCode.IsBlank())
			{
				// Takes the first contact cached under the client id. If none is found, the
				// reference code stays blank.
				var client = Contacts.ByIds[Input.ClientId].FirstOrDefault();
				if (client != null)
					referenceCode = client.ReferenceCode;
			}

			// Blank parts are dropped before joining. For example, code "ABC" with matter number
			// 12 gives "ABC-12", while a blank code with no client fallback gives just "12".
			var ReferenceCode = new[] { referenceCode, $"{Input.MatterNumber}" }.WhereIsNotBlank().JoinDash();

			var frame = new Frame<MatterPacket>
			{
				Original =
				{
					Id = matterId,
					DisplayOrder = Input.MatterNumber,
					ReferenceCode = ReferenceCode,
					Subject = Input.Description,
					ClientContact =
					{
						Id = GetContactId(Input.ClientId)
					},
					PracticeArea =
					{
						Id = GetPracticeAreaId(Input.PracticeAreaId)
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
					}
				}
			};

			yield return frame.Create();
		}

		// Links the matter to the office mapped from its branch id. The participant is the matter
		// itself.
		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			var frame = new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = matterId,
					Office =
					{
						Id = GetBranchId(Input.BranchId)
					},
					Participant =
					{
						Type = participantType,
						Id = matterId
					}
				}
			};
			yield return frame.Create();
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Three entries, so up to three participant packets per matter. The fee earner and the
			// partner share the same role and custom field definition.
			var pairs = new[]
			{
				(Role: PolymorphicIdTypeNames.OriginatingAttorney, UserId: Input.FeeEarnerUserId, CustomFieldDefinitionId: CustomFieldDefinitionPacketNames.OriginatingAttorney),
				(Role: PolymorphicIdTypeNames.OriginatingAttorney, UserId: Input.PartnerUserId, CustomFieldDefinitionId: CustomFieldDefinitionPacketNames.OriginatingAttorney),
				(Role: PolymorphicIdTypeNames.ResponsibleAttorney, UserId: Input.SupervisorUserId, CustomFieldDefinitionId: CustomFieldDefinitionPacketNames.ResponsibleAttorney)
			};

			foreach (var (role, oldUserId, customFieldDefinitionId) in pairs)
			{
				// Combining the matter id, old user id and role keeps the ids of the participant
				// rows distinct within one matter.
				var prefixId = Frame.PrefixId(matterId, oldUserId, role);

				var frame = new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = prefixId,
						Matter =
						{
							Id = matterId,
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = GetUserId(oldUserId),
							Role = customFieldDefinitionId
						}
					}
				};

				var result = frame.CreateIfValid();
				yield return result;
			}
		}

		if (Include_MatterNote.IsEnabled())
		{
			// The note takes the matter id as its own id, so each matter yields at most one note.
			var frame = new Frame<NotePacket>
			{
				Original =
				{
					Id = matterId,
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(matterId, participantType),
				}
			};

			var result = frame.CreateIfValid();
			yield return result;
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Eight correspondence fields, each written as a string custom value against a static
			// definition for the matter type.
			var pairs = new[]
			{
				(FieldId: CustomMatter_AddressId, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_AddressId)),
				(FieldId: CustomMatter_CorrAttentionTo, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAttentionTo)),
				(FieldId: CustomMatter_CorrAddress1, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress1)),
				(FieldId: CustomMatter_CorrAddress2, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress2)),
				(FieldId: CustomMatter_CorrAddress3, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress3)),
				(FieldId: CustomMatter_CorrAddress4, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress4)),
				(FieldId: CustomMatter_CorrPostcode, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrPostcode)),
				(FieldId: CustomMatter_CorrDx, Value: CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrDx))
			};

			foreach (var pair in pairs)
			{
				var customFieldDefinitionId = GetStaticCustomFieldDefinitionId(participantType, pair.FieldId);
				// One value per definition per matter: the matter id and definition id together
				// form the value's id.
				var prefixId = Frame.PrefixId(matterId, customFieldDefinitionId);

				var frame = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = prefixId,
						Value = pair.Value,
						Parent = PolymorphicIds.From(matterId, participantType),
						CustomFieldDefinition = {Id = customFieldDefinitionId}
					}
				};

				var result = frame.CreateIfValid();
				yield return result;
			}
		}
	}
}
