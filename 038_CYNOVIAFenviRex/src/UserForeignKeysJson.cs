namespace CYNOVIA.FenviRex;

/// <summary>
/// A user's link to the participant (contact) that stands for the user.
/// </summary>
public record UserForeignKeysJson : ForeignKeysJson
{
	public long? Participant { get; init; }
}
