/*
 * Lists the attorneys taking part in one matter and stamps each result with the matter's id and a
 * composite Id.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class MatterParticipatingUserEndpoint : ListEndpoint<MatterParticipatingUserJson>
{
	public required string MatterId { get; init; }

	protected override string ListUriFragment() =>
		"Matters/"+MatterId+"/ParticipatingAttorneys/";

	protected override T Customize<T>(T Input)
	{
		Input=base.Customize(Input);

		if (Input is MatterParticipatingUserJson ParticipatingUser)
		{
			// For MatterId "M1" and StaffAssignmentId "S7", Id becomes "M1/S7" and MatterId
			// becomes "M1".
			Input=(T)(object)(ParticipatingUser with { Id=MatterId+"/"+
				ParticipatingUser.StaffAssignmentId, MatterId=MatterId });
		}

		return Input;
	}
}
