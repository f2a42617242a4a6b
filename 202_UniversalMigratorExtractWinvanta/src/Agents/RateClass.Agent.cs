/*
 * Turns one legacy rate class row into at most one packet that links a user to an hourly rate. The
 * matter reference code and user name are first resolved through the injected caches. The user
 * lookup runs even when the include switch is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

class RateClassAgent : Agent<Legacy.RateClass, Include_Any>
{
	public required Include_RateClassParticipatingUser						Include_RateClassParticipatingUser { protected get; init; }
	public required Legacy.UserCache_ByUserName								UsreCache { protected get; init; }
	public required Legacy.MatterCache_ByReferenceCode						MatterCache { protected get; init; }
	public required Legacy.ContactIdLookUpCache_ByContactId					ContactCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.RateClass Input, QueryExtractorInputContext InputContext)
	{
		object?					Output							= null;
		string					Id								= $"{Input.Id}";
		// This fallback stays when Matter_Id is null or empty, so the cache is only asked about
		// real codes.
		string					MatterId						= D.Unknown;

		if (Input.Matter_Id.IsNotNullOrEmpty() == true)
		{
			MatterId					= GetMatterIdByReferenceCode(Input.Matter_Id, MatterCache);
		}

		string					UserId							= GetUserIdByUserName(Input.User_Id, UsreCache , ContactCache);

		if (Include_RateClassParticipatingUser.IsEnabled() == true)
		{
			Frame<RateClassParticipatingEntityPacket>	Rc_User			= new();

			// Any value of IsActive other than true, including null, gives a Tombstone.
			Rc_User.Original.Status									= Input.IsActive == true ? PacketStatus.Live : PacketStatus.Tombstone;
			Rc_User.Original.Id										= Id;
			Rc_User.Original.Effective_From							= Input.Created_At;
			Rc_User.Original.HourlyRate								= Input.Rate;
			// The rate class reference carries the matter id resolved above.
			Rc_User.Original.RateClass.Id							= MatterId;
			Rc_User.Original.Participant.Type						= MigrationDbContextTables.UserPacket;
			Rc_User.Original.Participant.Id							= UserId;
			Rc_User.Original.Created.At								= Input.Created_At;
			// The serialized legacy row is kept as the packet's source content.
			Rc_User.Source.Content									= SerializeToString(Input);	
			Output													= Rc_User.CreateIfValid();
		}
			

		// Nothing is yielded when the switch is off or CreateIfValid returns null.
		if (Output is not null)
		{
			yield return Output;
		}
	}
}
