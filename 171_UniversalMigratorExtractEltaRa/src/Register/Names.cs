// Text table of the register's names (the fallback id, the parent names of notes and the subjects of
// addresses that the agents build ids from): its text is not in this repository, so each constant
// gives its own name.
namespace Register.Abstractions;

internal static class TypedId
{
	public const string ZeroString = nameof(ZeroString);
}

internal static class NotePacketParentNames
{
	public const string Contact = nameof(Contact);
}

internal static class AddressPacketSubjectNames
{
	public const string Phone1 = nameof(Phone1);
	public const string Phone2 = nameof(Phone2);
	public const string Phone3 = nameof(Phone3);
	public const string Address1 = nameof(Address1);
}
