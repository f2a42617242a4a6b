/*
 * Converts each legacy User into one UserPacket frame, splitting the full name into first, middle
 * and last parts when it parses in first-middle-last form.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoldMine.Agents;

internal class UserAgent
	: Agent<User, Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var firstName = null as string;
		var middleName = null as string;
		var lastName = null as string;

		{
			// If parsing fails, all three name parts stay null, while FullName still carries the
			// unparsed name.
			if (PersonNameFormats.FirstMiddleLast.TryParse(Input.Name, out var parsedPersonName))
			{
				firstName = parsedPersonName.First;
				middleName = parsedPersonName.Middle.JoinSpace();
				lastName = parsedPersonName.Last;
			}
		}

		// A missing UserName gives an empty Id rather than null.
		yield return FrameExtensions.Create(new Frame<UserPacket>()
		{
			Original =
			{
				Id = Input.UserName ?? "",

				FullName = Input.Name,

				UserName = Input.UserName,

				Email = Input.Emails.Coalesce(),

				FirstName = firstName,
				MiddleName = middleName,
				LastName = lastName,
			},
		});
	}
}
