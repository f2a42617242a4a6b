/*
 * Converts each legacy communication-related user row into at most one
 * CommunicationParticipatingEntityPacket, yielded only while
 * Include_CommunicationParticipatingUser is enabled. The packet links a communication, looked up
 * from the row's Email_Id, to a user participant looked up from User_Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class CommunicationRelatedUserAgent : Agent<CommunicationRelatedUser, Include_Any>
{
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( CommunicationRelatedUser Input, QueryExtractorInputContext InputContext )
	{
		var CommunicationParticipatingEntity_Id = GetCommunicationRelatedUserId( Input.Id );
		{
			if( Include_CommunicationParticipatingUser.IsEnabled() )
			{
				yield return new CommunicationParticipatingEntityPacket().Create().WithSetup( ( ref f ) =>
				{
					f.Original.Id = CommunicationParticipatingEntity_Id;
					f.Original.ReferenceCode = Input.ParticipantType;
					f.Original.Communication.Id = GetCommunicationId( Input.Email_Id );
					// The participant type is set to the user packet table, which matches the user
					// id stored in Participant.Id.
					f.Original.Participant.Type = MigrationDbContextTables.UserPacket;
					f.Original.Participant.Id = GetUserId( Input.User_Id );
				} );
			}
		}
	}
}
