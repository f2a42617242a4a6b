/*
 * Turns each legacy matter record into a stream of migration packets: the matter itself, notes
 * from its memo fields, participating attorneys, custom field values, a rate class and that rate
 * class's assignment to the matter. Each packet kind is produced only when its include switch is
 * enabled, so the switches can be turned on or off independently. The client and last-updating
 * user are resolved through the two injected caches before any packet is built. Every packet is
 * keyed on, or points back to, the matter id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;
/// <summary>
/// Converts one Matter input into any number of packets of different types, so items are yielded as
/// object.
/// </summary>
class MatterAgent : Agent<Matter, Include_Any>
{
	/// <summary>
	/// One switch per packet kind; each guards exactly one block in ConvertItemAsync.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_RateClass Include_RateClass { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }

	/// <summary>
	/// Caches that map legacy contact ids and user names to migrated ids; both are also passed to
	/// the user lookup.
	/// </summary>
	public required ContactIdLookUpCache_ByContactId ContactCache {protected get; init; }
	public required UserCache_ByUserName UserCache {protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		{
			// May be null when the client is not found; the packet then carries a null client id.
			string? Client = GetContactIdByContactId(NameTypes.Client, Input.Client_Id, ContactCache);
			string? Updated_By = GetUserIdByUserName(Input.Updated_By, UserCache, ContactCache);

			if (Include_Matter.IsEnabled())
			{
				// Unlike the other packets, this one is built with Create rather than
				// CreateIfValid.
				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
						Id = $"{Input.Id}",
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
						Date_Closed = Input.DateClosed.WithTimeZone(TargetTimeZone.Value),
						Date_Opened = Input.DateOpen.WithTimeZone(TargetTimeZone.Value),
						ClientContact = { Id = Client },
						MatterStage = { Id = Input.MatterStage },
						PracticeArea = { Id = Input.PracticeArea },
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(Updated_By),
						}
					}
				}.Create();
			}

			// Shared by the blocks below as the parent or matter reference for the child packets.
			string id = $"{Input.Id}"; string idType = MigrationDbContextTables.MatterPacket;
			if (Include_MatterNote.IsEnabled())
			{
				// Index is the position in this array (0 for the bill memo, 1 for the matter
				// memo), taken before empty memos are skipped, so a note keeps the same id whether
				// or not the other memo exists.
				foreach ((int Index, string Text) in new string[]
				{
					Input.Memo_Bill,
					Input.Memo_Matter,
				}.WithIndexes())
				{
					if (Text.IsNotNullOrEmpty())
					{
						yield return new Frame<NotePacket>
						{
							Original =
							{
								Id = Frame.AggregateId(id, $"{Index}"),
								Description = TextMember.FromText(Text),
								Parent = PolymorphicIds.From(id, idType)
							}
						}.CreateIfValid();
					}
				}
			}

			if (Include_MatterParticipatingUser.IsEnabled())
			{
				// Distinct drops repeated (name, role) pairs before indexes are assigned. For
				// example, the same name in Responsible_Attorney_1 and _2 gives one packet, but
				// the same name as responsible and originating attorney gives two. Null entries
				// still take an index, so DisplayOrder can have gaps.
				foreach ((int Index, (string? UserName, string Role)) in new (string?, string)[]
				{
					(Input.Responsible_Attorney_1, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Responsible_Attorney_2, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Responsible_Attorney_3, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Responsible_Attorney_4, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Responsible_Attorney_5, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Responsible_Attorney_2a, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
					(Input.Originating_Attorney_1, CustomFieldDefinitionPacketNames.OriginatingAttorney),
					(Input.Originating_Attorney_2, CustomFieldDefinitionPacketNames.OriginatingAttorney),
					(Input.Originating_Attorney_3, CustomFieldDefinitionPacketNames.OriginatingAttorney),
				}.Distinct().ToList().WithIndexes())
				{
					if (UserName.IsNotNullOrEmpty())
					{
						// Each name is looked up separately; the id includes both role and user,
						// so one user can hold several roles.
						string? User = GetUserIdByUserName(UserName, UserCache, ContactCache);

						yield return new Frame<MatterParticipatingEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(id, Role, User, $"{Index}"),
								DisplayOrder = Index,
								Matter = { Id = id },
								Participant =
								{
									Type = MigrationDbContextTables.UserPacket,
									Id = User,
									Role = Role,
								}
							}
						}.CreateIfValid();
					}
				}
			}

			if (Include_MatterCustomFieldValue.IsEnabled())
			{
				// Every field is emitted even when its value is null. Dates are first turned into
				// strings with StringValue.
				foreach ((string Name, string? Value) item in new (string, string?)[]
				{
					(CustomField_FeeType, Input.CustomField_FeeType),
					(CustomField_DateLastBilled, CustomFieldValuePacket.StringValue(Input.CustomField_DateLastBilled)),
					(CustomField_DateDue, CustomFieldValuePacket.StringValue(Input.CustomField_DateDue)),
					(CustomField_DateLastPaid, CustomFieldValuePacket.StringValue(Input.CustomField_DateLastPaid)),
					(CustomField_DateBillStart, CustomFieldValuePacket.StringValue(Input.CustomField_DateBillStart)),
					(CustomField_DateBillStop, CustomFieldValuePacket.StringValue(Input.CustomField_DateBillStop)),
					(CustomField_CurrentInvoiceNumber, Input.CustomField_CurrentInvoiceNumber),
					(CustomField_CurrentInvoiceNumber_2, Input.CustomField_CurrentInvoiceNumber_2),
					(CustomField_NextInvoiceNumber, Input.CustomField_NextInvoiceNumber),
					(CustomField_BillFrequency, Input.CustomField_BillFrequency),
					(CustomField_BillStyle, Input.CustomField_BillStyle),
				})
				{
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(id, item.Name),
							Value = item.Value,
							Parent = PolymorphicIds.From(id, idType),
							CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, item.Name), }
						}
					}.CreateIfValid();
				}
			}

			// Each matter gets its own rate class that reuses the matter id and uses the reference
			// code as both code and subject.
			if (Include_RateClass.IsEnabled())
			{
				yield return new Frame<RateClassPacket>
				{
					Original =
					{
						Id = id,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.ReferenceCode,
					}
				}.CreateIfValid();
			}

			// Links the per-matter rate class to its matter; both ids equal the matter id.
			if (Include_RateClassAssignedToMatter.IsEnabled())
			{
				yield return new Frame<RateClassAssignedToEntityPacket>
				{
					Original =
					{
						Id = id,
						RateClass = { Id = id },
						AssignedTo = PolymorphicIds.From(id, MigrationDbContextTables.MatterPacket),
					}
				}.CreateIfValid();
			}
		}
	}
}
