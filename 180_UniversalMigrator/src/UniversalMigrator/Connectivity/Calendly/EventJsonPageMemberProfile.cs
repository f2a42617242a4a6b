namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>EventJsonPageMemberProfile</c> record represents the class that stores
///  calendly's event member profile.
/// </summary>
public record EventJsonPageMemberProfile :
	JsonBase
{
	/// <summary>
	///  Gets the name of event member.
	/// </summary>
	public string? Name { get; init; }

	/// <summary>
	///  Gets the path to user avatar image (user with whom event is scheduled).
	/// </summary>
	public string? Avatar_url { get; init; }

	/// <summary>
	///  Gets the initials of user (user with whom event is scheduled).
	/// </summary>
	public string? Avatar_letter { get; init; }


	/// <summary>
	///  Gets debugger display handler.
	/// </summary>
	/// <param name="Builder">
	///  The display builder.
	/// </param>
	/// <returns>
	///  The <see cref="System.DisplayBuilder"/> instance updated with current object.
	/// </returns>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base .GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
