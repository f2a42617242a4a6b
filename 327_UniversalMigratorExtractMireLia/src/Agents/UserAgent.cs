/*
 * Turns each legacy user record into up to two packets: a user packet and a rate-class
 * participation packet, each yielded only when its include switch is enabled. The user type,
 * creator and updater reference codes are looked up through the injected caches before either
 * switch is checked. The rate class is looked up only inside the second branch.
 */
namespace UniversalMigrator.Extract.MireLia.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;

internal class UserAgent
	: Agent<User, Include_Any>
{
	/// <summary>
	/// Required at construction and readable only by this class and subclasses; the enabled state
	/// decides whether the user packet is yielded.
	/// </summary>
	public required Include_User Include_User
	{ protected get; init; }

	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser
	{ protected get; init; }

	public required UserTypeCache_ByReferenceCode UserTypeCache
	{ protected get; init; }

	public required RateClassCache_ByReferenceCode RateClassCache
	{ protected get; init; }

	public required UserCache_ByReferenceCode UserCache
	{ protected get; init; }

	/// <summary>
	///		Converts the specified input to packet(s).
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		string inputID = $"{Input.Id}";
		string userTypeDescription = GetUserTypeDescription_ByReferenceCode(Input.UserType, UserTypeCache);
		string user_CreatedBy_ID = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
		string user_UpdatedBy_ID = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);

		UserPacket.ParseName(Input.FullName, out string firstName, out string middleName, out string lastName);

		// Takes the first non-null, non-empty phone in order Phone_1 to Phone_4; with Phone_1
		// empty and Phone_2 "555", the result is "555". If all are empty the result is null, and
		// the packet stores an empty string.
		string? phoneNumber = new[] { Input.Phone_1, Input.Phone_2, Input.Phone_3, Input.Phone_4 }.ToList().WhereIsNotNullOrEmpty().FirstOrDefault();

		// An explicit Title wins; the user type description is used only when Title is null or
		// empty.
		string? title = new[] { Input.Title, userTypeDescription }.ToList().WhereIsNotNullOrEmpty().FirstOrDefault();

		if (Include_User.IsEnabled())
		{
			// Status is Active only when IsActive equals true, otherwise Inactive.
			Frame<UserPacket> frame =
				new()
				{
					Original =
					{
						Status = true == Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
						Id = inputID,
						ReferenceCode = Input.ReferenceCode,
						FullName = Input.FullName,
						FirstName = firstName,
						MiddleName = middleName,
						LastName = lastName,
						UserName = Input.UserName,
						Email = Input.Email,
						Phone = phoneNumber ?? String.Empty,
						Title = title ?? String.Empty,
						Created =
						{
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(user_CreatedBy_ID),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(user_UpdatedBy_ID),
						},
					},
					Source =
					{
						Content = SerializeToString(Input),
					},
				};

			yield return frame.Create();
		}

		if (Include_RateClassParticipatingUser.IsEnabled())
		{
			string rateClass_ID = GetRateClassId_ByReferenceCode(Input.RateClass, RateClassCache);

			// Both packets use the legacy Id; the participant points back to the user packet table
			// with that same Id.
			Frame<RateClassParticipatingEntityPacket> frame =
				new()
				{
					Original =
					{
						Id = inputID,
						HourlyRate = Input.Rate,
						RateClass = { Id = rateClass_ID },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = inputID },
					},
				};

			yield return frame.CreateIfValid();
		}
	}
}
