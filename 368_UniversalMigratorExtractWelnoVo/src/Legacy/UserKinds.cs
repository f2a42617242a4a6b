/*
 * Maps a code to UserKind ignoring case; null or any other code gives Unknown.
 */
namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal static class UserKinds
{
	internal static UserKind Parse(string? Input) => Input?.ToUpperInvariant() switch
	{
		"IG" => UserKind.Group,
		"IB" => UserKind.User,
		_ => UserKind.Unknown,
	};
}
