/*
 * Maps one legacy user to a user packet when the user flag is on. It copies the name, login,
 * contact and title fields and moves the creation time into the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		string aUserId = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_User))
		{
			// Keeps mobile, home and office numbers in that order and drops blanks, then coalesces
			// them into the packet's single Phone value.
			var phones = new[] { Input.PhoneMobile, Input.PhoneHome, Input.PhoneOffice }.WhereIsNotBlank().Coalesce();

			var user = new Frame<UserPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Disabled,
					Id = aUserId,
					FirstName = Input.FirstName,
					LastName = Input.LastName,
					UserName = Input.Username,
					Password = Input.Password,
					Email = Input.Email,
					Phone = phones,
					TimeZone = Input.TimeZoneOffset.ToStringSafe(),
					Title = Input.Title,

					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
					}
				}
			}.Create();
			yield return user;
		}
	}
}
