using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

/// <summary>
/// Emits one user per legacy staff member when its include flag is on; an inactive one is kept as
/// archived.
/// </summary>
internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_User))
		{
			yield return new Frame<UserPacket>()
			{
				Original =
				{
					Id = Input.Id,
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.Name_Full,
					FirstName = Input.Name_First,
					MiddleName = Input.Name_Middle,
					LastName = Input.Name_Last,
					Title = Input.Title,
					Email = Input.Email,
					Phone = Input.Phone_Work,
					Fax = Input.Phone_Fax,
				}
			}
			.WithMeta(Input)
			.Create();
		}
	}
}
