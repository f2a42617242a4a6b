/*
 * Turns each Attorney record into up to three packets: a user, the user's link to a user category,
 * and the user's link to an office. Each packet is emitted only when its own include flag is
 * enabled. All three packets are keyed by the attorney's Id. The user's Title comes from the
 * attorney type's Subject, looked up in the shared AttorneyTypeCache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;


internal class UserAgent : Agent<Attorney, Include_Any>
{
	public required Include_User                           Include_User                           { protected get; init; }
	public required Include_UserCategoryParticipatingUser  Include_UserCategoryParticipatingUser  { protected get; init; }
	public required Include_OfficeParticipatingUser        Include_OfficeParticipatingUser        { protected get; init; }
	public required AttorneyTypeCache                      Types                                  { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(Attorney Input, QueryExtractorInputContext InputContext)
	{
		// An attorney without an Id throws before anything is yielded, so no packet is ever
		// produced without a key.
		string ID   = Input.Id ?? throw new();
		
		if (Include_User.IsEnabled())
		{
			// If AttorneyTypeId has no entry in the cache, Role is null and the Title assignment
			// below throws, which aborts this attorney's user packet.
			string Role = Types.ById.TryGetValue(Input.AttorneyTypeId)?.Subject;
			UserPacket.ParseName(Input.FullName, out string First, out string Middle, out string Last);
			
			yield return new Frame<UserPacket>
			{
				Original  = 
				{
					Status     = Input.IsActive ? PacketStatus.Normal : PacketStatus.Archived,
					Id         = ID,
					ReferenceCode = ID,

					FullName   = Input.FullName,
					FirstName  = First,
					MiddleName = Middle,
					LastName   = Last,
					Email      = Input.Email1,
					Title      = Role ?? throw new Exception( )
				}
			}.Create();
		}

		// The category Id is formatted as "{AttorneyTypeId}", the same way UserCategoryAgent
		// formats its packet Ids, so this link points at the category emitted there.
		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original  =
				{
					Id           = ID,

					UserCategory =
					{
						Id = $"{Input.AttorneyTypeId}"
					},
					Participant  =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id   = ID,
					},
				}
			}.Create();
		}
		
		if (Include_OfficeParticipatingUser.IsEnabled())
		{
			// The link Id joins the participant table name with the attorney Id through
			// AggregateId; for example, the table name plus "A1" gives one combined key.
			string Role2 = MigrationDbContextTables.UserPacket;
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original  = 
				{
					Id      = Frame.AggregateId([Role2, ID]),
					Office  =
					{
						Id = GetOffficeId( Input.OfficeId )
					},
					Participant  =
					{
						Type = Role2,
						Id   = ID,
					}
				}
			}.CreateIfValid();
		}
	}
}
