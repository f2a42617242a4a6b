/*
 * Converts one legacy user record into output packets, in two groups gated by separate include
 * flags. With Include_User on, it yields a user packet and then a note packet built from the memo.
 * With Include_UserCustomFieldValue on, it yields one custom field value packet per mapped field.
 * Both groups share the same user id and name the user packet table as parent, so notes and field
 * values refer back to the user packet. Items are yielded lazily, one at a time, in that order.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var UserId = GetUserId(Input.Id);
		string tab = MigrationDbContextTables.UserPacket;

		if (FlagOptions.IsEnabled(Include_User))
		{
			// Only UserStatus.Active maps to Active; every other status value becomes Inactive.
			var status = Input.Status == UserStatus.Active ? PacketStatus.Active : PacketStatus.Inactive;

			var author = new Frame<UserPacket> { Original = { Status = status, Id = UserId, Prefix = Input.Prefix, FirstName = Input.FirstName, MiddleName = Input.MiddleName, LastName = Input.LastName, UserName = Input.UserName, Email = Input.Email, Fax = Input.Phone_Fax, Phone = Input.Phone_1, Title = Input.Title } }.WithMeta(Input, TargetTimeZone).Create();
			yield return author;

			// The note reuses the user's own id and names the user table as its parent, which ties
			// the memo text, read as RTF, to this user.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = UserId,
					Description = TextMember.FromRtf(Input.Memo),
					Parent = PolymorphicIds.From(UserId, tab),
				}
			}.WithMeta(Input, TargetTimeZone).Create();
		}

		if (FlagOptions.IsEnabled(Include_UserCustomFieldValue))
		{
			(string Name, string Value)[] map =
				[
					(Custom_User_BillOtRate, CustomFieldValuePacket.StringValue(Input.Custom_User_BillOtRate)),
					(Custom_User_BillRate, CustomFieldValuePacket.StringValue(Input.Custom_User_BillRate)),
					(Custom_User_CostOtRate, CustomFieldValuePacket.StringValue(Input.Custom_User_CostOtRate)),
					(Custom_User_CostRate, CustomFieldValuePacket.StringValue(Input.Custom_User_CostRate)),
					(Custom_User_DateHired, CustomFieldValuePacket.StringValue(Input.Custom_User_DateHired)),
					(Custom_User_DateReleased, CustomFieldValuePacket.StringValue(Input.Custom_User_DateReleased)),
					(CustomFieldDefinitionPacketNames.Department, CustomFieldValuePacket.StringValue(Input.Custom_User_Department)),
					(CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldValuePacket.StringValue(Input.Custom_User_SSN)),
				];

			// Each definition id is looked up by the user table plus the field name. The value's
			// id combines that definition id with the user id, so the same field on two different
			// users yields two distinct ids.
			foreach (var (Name, Value) in map)
			{
				var defId = GetCustomFieldDefinitionId(tab, Name);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(defId, UserId),
						Value = Value,
						Parent = PolymorphicIds.From(UserId, tab),
						CustomFieldDefinition = { Id = defId },
					}
				}.WithMeta(Input, TargetTimeZone).Create();
			}

			(CustomFieldDefinitionDefault Field, string Value)[] userMap =
				[
					(CustomFieldDefinitionDefaults.Custom_User_Other1, CustomFieldValuePacket.StringValue(Input.Custom_User_Other_1)),
					(CustomFieldDefinitionDefaults.Custom_User_Other2, CustomFieldValuePacket.StringValue(Input.Custom_User_Other_2)),
				];

			// These two fields look up their definition by the table and field stored in each
			// default entry rather than by the user table, yet the value's parent is still the
			// user.
			foreach (var (Field, Value) in userMap)
			{
				var defId = GetCustomFieldDefinitionId(Field.Table, Field.Field);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(defId, UserId),
						Value = Value,
						Parent = PolymorphicIds.From(UserId, tab),
						CustomFieldDefinition = { Id = defId },
					}
				}.WithMeta(Input, TargetTimeZone).Create();
			}
		}
	}
}
