/*
 * Maps one legacy user record to a single UserPacket when the user switch is enabled. It copies
 * the name, login, email, phone and title fields and uses the legacy id as the packet id.
 */
namespace UniversalMigrator.Extract.Prevail.Agents;

class UserAgent : Agent<Legacy.User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
	{
		var packetId = Input.Id;

		if (Include_User.IsEnabled())
		{
			yield return new Frame<UserPacket>
				{
					Original =
						{
							Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,

							Id = packetId,
							ReferenceCode = Input.Initials,

							FullName = Input.FullName,
							Prefix = Input.Prefix,
							FirstName = Input.FirstName,
							MiddleName = Input.MiddleName,
							LastName = Input.LastName,
							Suffix = Input.Suffix,
							UserName = Input.Login,
							Email = Input.Email,
							Phone = Input.PhoneNumbers.Skip(0).Coalesce(),
							Title = Input.Title,
						}
				}
				.Create();
		}
	}
}
