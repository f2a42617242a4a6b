/*
 * Turns each legacy matter row into a stream of migration frames. These are the matter itself, its
 * participating users, two notes, a fixed set of custom field values and a rate class assignment.
 * Each group is produced only when its include flag allows it, and every frame goes through
 * CreateIfValid before it is yielded. The client contact is resolved first from the related
 * contact cache, and the location value comes from the location option cache; both caches and all
 * flags are supplied through required init properties. Child frame ids are built with
 * Frame.AggregateId from the matter id, so they stay tied to their matter.
 */
namespace UniversalMigrator.Extract.ZalroRio.Agents;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage;




using T_MATTER = Legacy.Matter;





/// <summary>
/// Agent whose input rows are legacy matters; all conversion happens in ConvertItemAsync.
/// </summary>
internal class MatterAgent : Agent<
	T_MATTER,
	Include_Any
	>
{
	/// <summary>
	/// Gates the matter packet itself; required init forces every flag and cache to be set at
	/// construction, and protected get limits reading them to this class and subclasses.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
	/// <summary>
	/// Maps location option ids to options whose Subject becomes the Location custom field value.
	/// </summary>
	public required MatterLocationOptionCache MatterLocationOptionCache { protected get; init; }
	/// <summary>
	/// Keyed by the matter's related contact role id; the first entry found supplies the client
	/// contact id.
	/// </summary>
	public required MatterRelatedContactCache MatterRelatedContactCache { protected get; init; }


	/// <summary>
	/// Async iterator that produces frames lazily in a fixed order: matter, participants, notes,
	/// custom fields, rate class. A consumer that stops early gets none of the later groups.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		T_MATTER Input,
		QueryExtractorInputContext InputContext)
	{
		string
			matterId = $"{Input.Id}",
			matterTableName = MigrationDbContextTables.MatterPacket;

		string clientContactId;
		{
			// A null role id is looked up as 0, so matters without one still go through the cache.
			long
				relatedContactRoleId = Input.RelatedContact_Role_Id ?? 0;
			{
				var
					Input__Matter_RelatedClient = this.MatterRelatedContactCache.ByIds[relatedContactRoleId].FirstOrDefault();

				// Logs the matched role type and contact id against the matter id, or "no match"
				// when the cache gives no entry.
				if (Input__Matter_RelatedClient is not null)
				{
					Input__Matter_RelatedClient.RelationShipType_Id.Log($"{Input.Id} related Contact RoleId");
					Input__Matter_RelatedClient.ContactId.Log($"{Input.Id} related Contact Id");
				}
				else
				{
					"no match".Log();
				}

				var
					x = Input__Matter_RelatedClient?.ContactId;

				// Interpolating a null id yields an empty string, so a matter with no related
				// contact gets an empty client contact id rather than null.
				clientContactId = $"{x}";
			}
		}


		var
			userTableName = MigrationDbContextTables.UserPacket;

		if (FlagOptions.IsEnabled(Include_Matter))
		{
			string assertions;
			string description;
			string displayNumber;

			description
				= Input.Description;
			// The reference code is the display number built from both legacy reference codes;
			// when Create_DisplayNumber returns null, the NotSet string is used instead.
			assertions = (displayNumber = MatterPacket.Create_DisplayNumber(Input.ReferenceCode_1, Input.ReferenceCode_2)) is { } id_displayNumber
				? $"{id_displayNumber}"
				: Strings.NotSet();

			// Archived rows map to Archived status and all others to Active; both dates are
			// shifted into the target time zone.
			yield return
				new Frame<MatterPacket>
				{
					Original = { Status = (Input.IsArchived ? PacketStatus.Archived : PacketStatus.Active), Id = matterId, ReferenceCode = assertions, Description = description, Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value), Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value), ClientContact = { Id = clientContactId }, PracticeArea = { Id = $"{Input.PracticeAreaId}" } }
				}.CreateIfValid();
		}


		{
			// Each tuple holds the user table name, the role name and the user id looked up from
			// the legacy reference code.
			var
				matterParticipants = new[]
				{
					(userTableName, CustomFieldDefinitionPacketNames.OriginatingAttorney,    $"{GetUserId_ByReferenceCode(Input.Originating_Attorney_RefCode)}"),
					(userTableName, CustomFieldDefinitionPacketNames.ResponsibleAttorney,    $"{GetUserId_ByReferenceCode(Input.Resonspible_Attorney_RefCode)}"),
					(userTableName, CustomFieldDefinitionPacketNames.Paralegal,              $"{GetUserId_ByReferenceCode(Input.Paralegal_User_RefCode)}"),
				};

			foreach (var participant in matterParticipants)
			{
				// Here id_role receives the table name, which is used as the participant type, and
				// id_matter receives the role name.
				string
					id_role = participant.Item1,
					id_matter = participant.Item2,
					id_participant = participant.Item3;

				{
					// Contact participants are gated on whether the contact flag includes the user
					// table name.
					if (Include_MatterParticipatingContact.Includes_Child(id_role))
					{
						yield return
							new Frame<MatterParticipatingEntityPacket>
							{
								Original =
								{
									Id = Frame.AggregateId(matterId, id_role, id_matter),
									Matter = { Id = matterId },
									Participant = { Type = id_role, Id = id_participant, Role = id_matter }
								}
							}.CreateIfValid();
					}
				}

				{
					// This block and the next split on the originating attorney role, and their
					// conditions are complementary. With the user flag on, each of the three roles
					// is offered once as a user frame, with its id built from matter id, table
					// name and role.
					if (Include_MatterParticipatingUser.Includes_Child(id_role) && id_matter == CustomFieldDefinitionPacketNames.OriginatingAttorney)
					{
						yield return
							new Frame<MatterParticipatingEntityPacket>
							{
								Original =
								{
									Id = Frame.AggregateId(matterId, id_role, id_matter),
									Matter = { Id = matterId },
									Participant = { Type = id_role, Id = id_participant, Role = id_matter }
								}
							}.CreateIfValid();
					}
				}

				{
					if (Include_MatterParticipatingUser.Includes_Child(id_role) && id_matter != CustomFieldDefinitionPacketNames.OriginatingAttorney)
					{
						yield return
							new Frame<MatterParticipatingEntityPacket>
							{
								Original =
								{
									Id = Frame.AggregateId(matterId, id_role, id_matter),
									Matter = { Id = matterId },
									Participant = { Type = id_role, Id = id_participant, Role = id_matter }
								}
							}.CreateIfValid();
					}
				}
			}
		}


		if (FlagOptions.IsEnabled(Include_MatterNote))
		{
			// Two notes per matter: order 1 holds the general note with a NotSet subject, and
			// order 2 holds the accounting note. The accounting note's subject is the accounting
			// label only when its text is non-empty, and both notes are built even when their text
			// is empty.
			var
				matterNotes = new[]
				{
					(1, Strings.NotSet(), Input.Note),
					(2, (System.StringExtensions_NullAndEmpty.IsNotNullOrEmpty(Input.NoteAccounting) ? Strings.Note_Accounting() : Strings.NotSet()), Input.NoteAccounting),
				};

			foreach (var entry in matterNotes)
			{
				int
					displayOrder = entry.Item1;
				string
					note_type = entry.Item2;
				string
					noteText = entry.Item3;

				// Note ids combine matter id, table, display order and the matter-note marker, so
				// the two notes of one matter get distinct ids.
				yield return
					new Frame<NotePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matterId, MigrationDbContextTables.MatterPacket, $"{displayOrder}", Strings.Note_MatterNote()),
							DisplayOrder = displayOrder,
							Subject = note_type,
							Description = TextMember.FromText(noteText),
							Parent = PolymorphicIds.From(matterId, matterTableName),
						}
					}.CreateIfValid();
			}
		}


		if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
		{
			// Pairs of field name and value. Language and billing method values are option ids
			// combined through PrefixId under a table-plus-field aggregate. Location takes the
			// Subject of the cached option, or NotSet when the id is null or unmatched, and flag
			// and amount fields go through StringValue.
			var
				custom_FieldValues = new[]
				{
					(CustomFieldDefinitionPacketNames.Language_Native,           Frame.PrefixId(Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Language_Native), Input.Custom_Matter_LanguageId)),
					(CustomFieldDefinitionPacketNames.Location,                  (Input.Custom_Location_Id is { } custom_Location_Id && MatterLocationOptionCache.ByIds[custom_Location_Id].FirstOrDefault() is { } scope_Of_Representation ? scope_Of_Representation.Subject : Strings.NotSet())),
					(Custom_Matter_BillingMethod,                                Frame.PrefixId(Frame.AggregateId(MigrationDbContextTables.MatterPacket, Custom_Matter_BillingMethod), Input.Custom_Matter_BillingMethodId)),
					(Custom_Matter_ArchiveCode,                                  Input.Custom_Matter_ArchiveCode),
					(Custom_Matter_Title_1,                                      Input.Custom_Matter_Title_1),
					(Custom_Matter_Title_2,                                      Input.Custom_Matter_Title_2),
					(Custom_Matter_Title_3,                                      Input.Custom_Matter_Title_3),
					(Custom_Matter_Area_1,                                       Input.Custom_Matter_Area_1),
					(Custom_Matter_Area_2,                                       Input.Custom_Matter_Area_2),
					(Custom_Matter_Area_3,                                       Input.Custom_Matter_Area_3),
					(Custom_Matter_Recovery_1,                                   Input.Custom_Matter_Recovery_1),
					(Custom_Matter_Recovery_2,                                   Input.Custom_Matter_Recovery_2),
					(Custom_Matter_Recovery_3,                                   Input.Custom_Matter_Recovery_3),
					(Custom_Matter_IsFlatFee,                                    CustomFieldValuePacket.StringValue(Input.Custom_Matter_IsFlatFee)),
					(Custom_Matter_FlatFeeRate,                                  CustomFieldValuePacket.StringValue(Input.Custom_Matter_FlatFeeRate)),
					(Custom_Matter_MaxBudget,                                    CustomFieldValuePacket.StringValue(Input.Custom_Matter_MaxBudget)),
					(CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldValuePacket.StringValue(Input.Referred_By_UserId)),
				};

			foreach (var entry in custom_FieldValues)
			{
				string
					id_field = entry.Item1,
					id_value = entry.Item2;

				// Value ids are per matter and field, while the definition id uses only table and
				// field, so every matter points at the same definition for a given field.
				yield return
					new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matterId, matterTableName, id_field),
							Value = id_value,
							Parent = PolymorphicIds.From(matterId, matterTableName),
							CustomFieldDefinition = { Id = Frame.AggregateId(matterTableName, id_field) }
						}
					}.CreateIfValid();
			}
		}


		if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter))
		{
			// One rate class assignment per matter, keyed by matter id and table; the legacy rate
			// class id is formatted as a string.
			yield return
				new Frame<RateClassAssignedToEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, matterTableName),
						RateClass = { Id = $"{Input.RateClassId}" },
						AssignedTo = PolymorphicIds.From(matterId, matterTableName)
					}
				}.CreateIfValid();
		}
	}
}
