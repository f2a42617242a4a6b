/*
 * Turns each legacy matter row into up to three kinds of output frames: the matter itself, a
 * participant entry for its responsible attorney, and a set of custom field values. Each kind is
 * emitted only when its own include switch is enabled, so a run can extract any subset of them.
 * User and code reference codes are resolved through the two caches set at construction. Every
 * emitted frame reuses the matter's string id, either as its own id or as the key that ties it
 * back to the matter.
 */
#nullable enable

using System;
using System.Collections.Generic;
using Legacy = UniversalMigrator.Extract.MireLia.Legacy;

namespace UniversalMigrator.Extract.MireLia.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class MatterAgent : Agent<Legacy.Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }


	public required Legacy.UserCache_ByReferenceCode UserCache { protected get; init; }


	public required Legacy.CodeCache_ByReferenceCode CodeCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Matter Input, QueryExtractorInputContext InputContext)
	{
		// Textual form of the legacy id. It is the matter frame's id and the parent key for the
		// participant and custom value frames below.
		string Id = $"{Input.Id}";

		// These are resolved before any switch is checked, so the lookups run even when the matter
		// frame itself is skipped.
		string Created_By_UserId = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
		string Updated_By_UserId = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);


		string PracticeAreaCodeId = GetCodeId_ByReferenceCode(Legacy.CodeTypes.PracticeArea, Input.PracticeArea, CodeCache);


		if (Include_Matter.IsEnabled())
		{
			// The status is Active when IsActive is true and Inactive otherwise. All four
			// timestamps are shifted into the target time zone.
			Frame<MatterPacket> Matter = new Frame<MatterPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value),
					Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),
					PracticeArea = { Id = PracticeAreaCodeId, },
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Created_By_UserId),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Updated_By_UserId),
					},
				},
			}.Create();

			yield return Matter;
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Looked up only here, since only the participant frame needs it. The responsible
			// attorney is recorded under the originating attorney participant type.
			string OriginatingAttorney_UserId = GetUserId_ByReferenceCode(Input.ResponsibleAttorney, UserCache);

			Frame<MatterParticipatingEntityPacket>? OriginatingAttorney = new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, CustomFieldDefinitionPacketNames.OriginatingAttorney),
					Matter = { Id = Id },
					Participant = { Type = CustomFieldDefinitionPacketNames.OriginatingAttorney, Id = OriginatingAttorney_UserId },
				},
			}.CreateIfValid();

			yield return OriginatingAttorney!;
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Eight fixed pairs of field id and value. Date fields are first turned into strings
			// through CustomFieldValuePacket.StringValue, and text fields pass through unchanged.
			foreach ((string CustomFieldId, string Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Referral_Source, Input.CustomField_ReferralSource),
				(CustomField_RetClass, Input.CustomField_RetClass),
				(CustomField_Date_Assigned, CustomFieldValuePacket.StringValue(Input.CustomField_Date_Assigned)),
				(CustomField_Date_Reviewed, CustomFieldValuePacket.StringValue(Input.CustomField_Date_Reviewed)),
				(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(Input.CustomField_Date_Incident)),
				(CustomFieldDefinitionPacketNames.Filed_Date, CustomFieldValuePacket.StringValue(Input.CustomField_Date_Filed)),
				(CustomField_Date_Served, CustomFieldValuePacket.StringValue(Input.CustomField_Date_Served)),
				(CustomFieldDefinitionPacketNames.Incident_Location, Input.CustomField_IncidentLocation),
			})
			{
				// Combining the matter id with the field id gives each value of one matter its own
				// id. The parent points at the matter packet table.
				Frame<CustomFieldValuePacket>? CustomFieldValue = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, CustomFieldId),
						Value = Value,
						Parent = PolymorphicIds.From(Id, MigrationDbContextTables.MatterPacket),
						CustomFieldDefinition = { Id = CustomFieldId },
					},
				}.CreateIfValid();

				yield return CustomFieldValue!;
			}
		}
	}
}
