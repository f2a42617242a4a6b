/*
 * Turns each cached user into one user packet, merged with the profile found under its login name.
 * When the user include is off, nothing is yielded. GetItemsAsync supplies the cache as the input
 * stream, and ConvertItemAsync maps each item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Caching;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Extract.Sharepoint.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Sharepoint.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	public required UserCache Cache { protected get; init; }

	public required UserProfileCache Profiles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
	{
		if (Include_User.IsEnabled())
		{
			PacketStatus Status = 0;

			// Principals that aren't of type User and whose title just repeats the login name are
			// marked Inactive; all others keep status 0.
			if (Input.Title == Input.LoginName && Input.PrincipalType != PrincipalType.User)
			{
				Status = PacketStatus.Inactive;
			}

			UserProfileJson? Profile = Profiles.ById.TryGetValue(Input.LoginName, null);

			string Id = $"{Input.Id}";
			// Each field takes the first non-blank candidate, so profile values win over the list
			// entry; first name, last name and phone come only from the profile.
			string FirstName = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank([Profile?.UserProfileProperties.FirstName()]));
			string LastName = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank([Profile?.UserProfileProperties.LastName()]));
			string FullName = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank([Profile?.DisplayName, Input.Title]));
			string Email = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank([Profile?.Email, Input.Email]));
			string Phone = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank([Profile?.UserProfileProperties.WorkPhone()]));

			// The source content keeps both the raw input and its profile, even when the profile
			// is null.
			Frame<UserPacket> User = new Frame<UserPacket>()
			{
				Original =
				{
					Status = Status,
					Id = Id,
					ReferenceCode = Input.LoginName ?? "",
					FullName = FullName,
					FirstName = FirstName,
					LastName = LastName,
					UserName = Input.LoginName ?? "",
					Email = Email,
					Phone = Phone
				},
				Source =
				{
					Content = Serialize(new { Input, Profile })
				}
			};

			yield return User.Create();
		}
	}

	protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
