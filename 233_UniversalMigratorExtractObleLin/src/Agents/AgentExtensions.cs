using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

/// <summary>
/// Helpers the agents build their packets with.
/// </summary>
internal static class AgentExtensions
{
	/// <summary>
	/// Writes the row's creation and update stamps onto the frame, times in the target zone and
	/// authors as the users whose sign-in names the row gives (none where no sign-in has the name).
	/// A null row leaves the frame as it is; the same frame is returned.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, IAuditRecord? Input, UserLoginCache_ByUsername Logins, Target_TimeZone_Resolved TargetTimeZone) where T : Packet, new()
	{
		This.Original.WithMeta(Input, Logins, TargetTimeZone);
		return This;
	}

	/// <inheritdoc cref="WithMeta{T}(Frame{T}, IAuditRecord?, UserLoginCache_ByUsername, Target_TimeZone_Resolved)"/>
	public static T WithMeta<T>(this T This, IAuditRecord? Input, UserLoginCache_ByUsername Logins, Target_TimeZone_Resolved TargetTimeZone) where T : Packet
	{
		if (Input is not null)
		{
			This.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			This.Created.By = PolymorphicIds.FromUser(UserId(Input.Created_By_Login, Logins));
			This.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			This.Updated.By = PolymorphicIds.FromUser(UserId(Input.Updated_By_Login, Logins));
		}
		return This;
	}

	/// <summary>
	/// The id of the user that signs in under the name, as the agents build user ids; null when no
	/// sign-in has it.
	/// </summary>
	private static string? UserId(string? Login, UserLoginCache_ByUsername Logins) =>
		Login.IsNotBlank() && Logins.ByIds[Login].FirstOrDefault() is { } Found ? Frame.PrefixId(MigrationDbContextTables.User, Found.UserId) : null;

	/// <summary>
	/// Hands a member of the value, picked by the selector, to the setter, and returns the value, so
	/// that a frame's packet is filled inside a chain.
	/// </summary>
	public static T _<T, TMember>(this T This, Func<T, TMember> Selector, Action<TMember> Setter)
	{
		Setter(Selector(This));
		return This;
	}
}

/// <summary>
/// Values that stand in for sign-in details a record lacks.
/// </summary>
internal static class IdentityVars
{
	/// <summary>
	/// A new random text of letters, digits and underscores, such as a user name or password for a
	/// user without a sign-in.
	/// </summary>
	public static string Random() => Alphabet.Alphanumeric.Underscore.RandomString(16);
}
