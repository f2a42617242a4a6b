/*
 * Converts one legacy bankruptcy record into a stream of frames: a matter, a participating-user
 * link per attorney role and one custom field value per listed field, each group emitted only when
 * its include switch is enabled. The record's account, looked up in the account cache, supplies
 * the display number, attorneys, creator and referral contact. When no account is found these stay
 * null, and the display number stays the record's own reference code. Every frame is tied to the
 * matter through the id derived from the record id.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class MatterBankruptcyAgent : Agent<Legacy.MatterBankruptcy, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required ContactReferralCache Referrals { protected get; init; }

	public required AccountCache ExtraCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterBankruptcy Input, QueryExtractorInputContext InputContext)
	{
		var matterId = GetMatterBankruptcyId(Input.Id);
		var matterTableName = MigrationDbContextTables.MatterPacket;
		var matterDisplayNumber = Input.ReferenceCode;
		// GetValueOrDefault gives null for an unknown AccountId, which skips the account block and
		// leaves the attorney, creator and referral ids null.
		var account = ExtraCache.ById.GetValueOrDefault(Input.AccountId);
		var originatingAttorneyUserId = _.Null();
		var responsibleAttorneyUserId = _.Null();
		var clientContactId = _.Null();
		var createdByUserId = _.Null();
		if (account is not null)
		{
			var matterClientAccount = account;
			// If ById is null or the lookup yields nothing, the ?? falls back to the null id.
			var matterClientReferral = Referrals.ById?.TryGetValue(matterClientAccount.ReferralSourceId)?.ContactId ?? _.Null();

			// Combines the record's and the account's reference codes, replacing the plain record
			// code assigned above.
			matterDisplayNumber = MatterPacket.Create_DisplayNumber(
				Input.ReferenceCode,
				matterClientAccount.ReferenceCode
			);
			originatingAttorneyUserId = GetUserId(matterClientAccount.OriginatingAttorneyId);
			responsibleAttorneyUserId = GetUserId(matterClientAccount.ResponsibleAttorneyId);
			// This is the referral source's contact, not the matter client, and it is used only as
			// the Referral_Source custom field value.
			clientContactId = GetContactId(matterClientReferral);
			createdByUserId = GetUserId(matterClientAccount.Created_By_Id);
		}

		if (Include_Matter.IsEnabled())
		{
			// The matter's client comes from the record's own ContactId, independent of the
			// account.
			var matterClientContactId = GetContactId(Input.ContactId);

			// Status is decided by Date_Closed alone: no close date gives Current, any close date
			// gives Closed.
			var matterFrame = FrameHelper.Create(new MatterPacket()
			{
				Status = (
					Input.Date_Closed is null
					? PacketStatus.Current
					: PacketStatus.Closed
				),
				Id = matterId,
				ReferenceCode = matterDisplayNumber,
				Subject = Input.Subject,
				Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value),
				Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),
				ClientContact = new()
				{
					Id = matterClientContactId,
				},
				PracticeArea = new()
				{
					Id = PracticeArea_Bankruptcy,
				},
				Created = new()
				{
					By = PolymorphicIds.FromUser(createdByUserId),
				},
			});

			yield return matterFrame;
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Each role name serves both as the participant role and as the prefix of that
			// participant's frame id, so the two rows get distinct ids under one matter.
			var participantingUsers = new[]
			{
				(
					Role: CustomFieldDefinitionPacketNames.OriginatingAttorney,
					UserId: originatingAttorneyUserId
				),
				(
					Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney,
					UserId: responsibleAttorneyUserId
				),
			};

			foreach (var participatingUser in participantingUsers)
			{
				var matterParticipatingUserId = Frame.PrefixId(matterId, participatingUser.Role);

				// The attorney ids here may be null when no account was found; these frames go
				// through CreateIfValid rather than Create.
				var matterParticipatingUserFrame = FrameHelper.CreateIfValid(new MatterParticipatingEntityPacket()
				{
					Id = matterParticipatingUserId,
					Matter = new()
					{
						Id = matterId,
					},
					Participant = new()
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = participatingUser.UserId,
						Role = participatingUser.Role,
					},
				});

				yield return matterParticipatingUserFrame;
			}
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Values are paired with field names in one list so that a single loop builds every
			// custom field frame; the hearing date is shifted to the target time zone and
			// converted to a string first.
			var customFieldValues = new[]
			{
				(
					CustomFieldName: Custom_Matter_BankruptcyStatus,
					Value: Input.Custom_Matter_BankruptcyStatus
				),
				(
					CustomFieldName: Custom_Matter_BankruptcyLocation,
					Value: Input.Custom_Matter_BankruptcyLocation
				),
				(
					CustomFieldName: CustomFieldDefinitionPacketNames.Court_Name,
					Value: Input.Custom_Matter_CourtName
				),
				(
					CustomFieldName: Custom_Matter_Division,
					Value: Input.Custom_Matter_Division
				),
				(
					CustomFieldName: Custom_Matter_District,
					Value: Input.Custom_Matter_District
				),
				(
					CustomFieldName: Custom_Matter_BankruptcyHearingDate,
					Value: CustomFieldValuePacket.StringValue(Input.Custom_Matter_BankruptcyHearingDate.WithTimeZone(TargetTimeZone.Value))
				),
				(
					CustomFieldName: CustomFieldDefinitionPacketNames.Referral_Source,
					Value: clientContactId
				),
			};

			foreach (var customFieldValue in customFieldValues)
			{
				// The definition id depends only on the matter table and field name, so it is
				// shared across matters; prefixing it with matterId below gives each matter's
				// value its own id.
				var customFieldId = GetStaticCustomFieldIdId(matterTableName, customFieldValue.CustomFieldName);

				var customFieldValueId = Frame.PrefixId(customFieldId, matterId);

				var customFieldValueFrame = FrameHelper.CreateIfValid(new CustomFieldValuePacket()
				{
					Id = customFieldValueId,
					Value = customFieldValue.Value,
					Parent = PolymorphicIds.From(matterId, matterTableName),
					CustomFieldDefinition = new()
					{
						Id = customFieldId,
					},
				});

				yield return customFieldValueFrame;
			}
		}
	}
}
