/*
 * Converts each legacy User row into up to three kinds of records: a user packet, one custom field
 * value per mapped legacy column, and a user category participation record. Each kind has its own
 * include switch. Every record is keyed off one lookup id, so the values and the participation
 * both point at the same user. Records are yielded lazily in that order.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Extensions;
using UniversalMigrator.Extract.TorviLia.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
	public required UsernameCache UserNames { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		User Input,
		QueryExtractorInputContext InputContext)
	{
		// do some lookups
		var lookupId = Input.Id ?? Guid.NewGuid().ToString();
		var lookupType = MigrationDbContextTables.UserPacket;
		// The lookup id is the source id, or a fresh GUID when the source id is null, which
		// changes on every run. The user name starts as a random GUID and is replaced only when
		// the cache has a record with a non-null User_Name.
		var lookupUserName = Guid.NewGuid().ToString();

		var record = UserNames.ById.TryGetValue(Input.Id);
		if (record?.User_Name is { } username)
		{
			lookupUserName = username;
		}

		// write data into the database (if enabled)
		if (this.Include_User.IsEnabled())
		{
			var fullName = new[] { Input.FullName_Report, Input.FullName_Invoice }.WhereIsNotBlank().Coalesce();
			// Interpolation turns a null phone or extension into an empty string, which the blank
			// filter drops, so a missing extension adds no empty part.
			var phone = new[] { $"{Input.Phone}", $"{Input.Phone_Extension}" }.WhereIsNotBlank().JoinSpace();

			// Fax is interpolated as well, so a null legacy fax becomes an empty string, not null.
			var user = new Frame<UserPacket>
			{
				Original =
				{
					Id = lookupId,
					ReferenceCode = Input.ReferenceCode,
					FullName = fullName,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleInitial,
					LastName = Input.LastName,
					UserName = lookupUserName,
					Fax = $"{Input.Phone_Fax}",
					Phone = phone,
				}
			}.Create();
			yield return user;
		}

		// write custom field values data into the database (if enabled)
		if (this.Include_UserCustomFieldValue.IsEnabled())
		{
			// The four date columns are shifted into the target time zone before becoming string
			// values. Location and department go through lookups. The five information columns
			// pass through unchanged.
			var valueInputs = new[]
			{
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_User_DateOfBirth.WithTimeZone(this.TargetTimeZone.Value))),
				(this.Custom_User_Date_Hired, CustomFieldValuePacket.StringValue(Input.Custom_User_Date_Hired.WithTimeZone(this.TargetTimeZone.Value))),
				(this.Custom_User_DateOfTermination, CustomFieldValuePacket.StringValue(Input.Custom_User_DateOfTermination.WithTimeZone(this.TargetTimeZone.Value))),
				(this.Custom_User_DateOfGraduation, CustomFieldValuePacket.StringValue(Input.Custom_User_DateOfGraduation.WithTimeZone(this.TargetTimeZone.Value))),
				(CustomFieldDefinitionPacketNames.Location, GetUserLocationId(Input.Custom_User_Location)),
				(CustomFieldDefinitionPacketNames.Department, GetUserDepartmentPresetId(CustomOptionDefinitions.UserDepartments, Input.Custom_User_Department)),
				(this.Custom_User_Information_1, Input.Custom_User_Information_1),
				(this.Custom_User_Information_2, Input.Custom_User_Information_2),
				(this.Custom_User_Information_3, Input.Custom_User_Information_3),
				(this.Custom_User_Information_4, Input.Custom_User_Information_4),
				(this.Custom_User_Information_5, Input.Custom_User_Information_5),
			};

			foreach (var (customFieldDefinitionId, value) in valueInputs)
			{
				// The definition id is combined with the user packet table name. That result is
				// combined with the lookup id to form the value's id. The value's parent is the
				// lookup id tagged with the same type.
				var customFieldDefinitionAggregateId = Frame.AggregateId([lookupType, customFieldDefinitionId]);
				var customFieldValue = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId([lookupId, customFieldDefinitionAggregateId]),
						Value = value,
						Parent = PolymorphicIds.From(lookupId, lookupType),
						CustomFieldDefinition = { Id = customFieldDefinitionAggregateId },
					}
				}.CreateIfValid();
				yield return customFieldValue;
			}
		}

		// write category participants data into the database (if enabled)
		if (this.Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// The participation record reuses the user's lookup id as its own id, giving one per
			// user, and names the user as participant with the user packet type.
			var userCategoryId = GetUserCategoryId((CustomOptionDefinitions.UserCategory, Input.UserCategoryId));

			var userCategoryParticipatingEntities = new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = lookupId,
					UserCategory = { Id = userCategoryId },
					Participant = { Type = lookupType, Id = lookupId },
				}
			}.CreateIfValid();
			yield return userCategoryParticipatingEntities;
		}
	}
}
