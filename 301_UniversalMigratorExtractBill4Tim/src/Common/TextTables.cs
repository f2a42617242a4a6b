// The text of these tables is not in this repository: the id prefixes of the client and matter notes
// and the id of a missing one. Each member gives its own name.

namespace UniversalMigrator.Common.Bill4Time;

internal static class ClientNoteContactApiCache
{
	public const string SharedName = nameof(SharedName);
}

/// <summary>
/// The ids that the matter notes and the practice areas share: the prefix of a matter note's id and
/// the id that stands for a missing one.
/// </summary>
internal static class Context
{
	internal static class Root
	{
		public const string ClientId = nameof(ClientId);
		public const string UnknownId = nameof(UnknownId);
	}
}
