/*
 * Converts one legacy user record into a user frame, one custom field value frame for each of four
 * fixed user fields, and a membership frame linking the user to a category taken from its
 * User_Type, each group behind its own include flag. UserId and the user table name are computed
 * once and shared by all groups. Custom values are tied back to the user through a polymorphic
 * parent built from that table name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using LegacyDataEntity = UniversalMigrator.Extract.InsZoom.Legacy.User;

namespace UniversalMigrator.Extract.InsZoom.Agents;


internal class UserAgent : Agent<LegacyDataEntity, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
	public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyDataEntity Input, QueryExtractorInputContext InputContext)
	{
		var UserId = GetUserId(Input.Id);
		var UserTableName = MigrationDbContextTables.UserPacket;

		if (FlagOptions.IsEnabled(Include_User))
		{
			yield return new Frame<UserPacket>()
			{
				Original = {
					Id = UserId,
					FullName = Input.FullName,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Email = Input.Email,
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.Create();
		}


		if (FlagOptions.IsEnabled(Include_UserCustomFieldValue))
		{
			// Builds one frame per listed field in this order, pairing each field's definition
			// name with the record's value.
			foreach (var Custom in new[] {
				new { Name = Custom_User_PracticeCourt, Value = Input.Custom_User_PracticeCourt },
				new { Name = Custom_User_PracticeState, Value = Input.Custom_User_PracticeState },
				new { Name = Custom_User_Signature, Value = Input.Custom_User_Signature },
				new { Name = Custom_User_License_Number, Value = Input.Custom_User_License_Number },
			})
			{
				// The definition is looked up by the user table name together with the field name.
				var CustomFieldDefinitionId = GetCustomFieldDefinitionId(UserTableName, Custom.Name);

				yield return new Frame<CustomFieldValuePacket>()
				{
					Original = {
						Id = Frame.AggregateId(CustomFieldDefinitionId, UserId),
						Value = Custom.Value,
						Parent = PolymorphicIds.From(UserId, UserTableName),
						CustomFieldDefinition = { Id = CustomFieldDefinitionId },
						Created = {
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(GetUserId(Input.Created_By)),
						},
						Updated = {
							At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By)),
						},
					},
				}
				.WithMeta(Input, TargetTimeZone)
				.CreateIfValid();
			}
		}


		if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser))
		{
			// Assumption: Each "User" describes a practitioner, and they are assigned a Category
			var UserCategoryId = GetUserCategoryId(Input.User_Type);

			yield return new Frame<UserCategoryParticipatingEntityPacket>()
			{
				Original = {
					Id = Frame.AggregateId(UserCategoryId, UserId),
					UserCategory = { Id = UserCategoryId },
					Participant = { Type = UserTableName, Id = UserId },
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}
	}
}
