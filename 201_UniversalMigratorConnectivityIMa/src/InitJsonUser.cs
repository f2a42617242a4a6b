/*
 * Describes a user with a customer id, names, email, locale, preferred library and SS_Id. The
 * debugger shows the user by full name and email.
 */
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record InitJsonUser : JsonRecord<string>
{
	#region Properties

	public long Customer_Id { get; init; }
	public string? Email { get; init; }
	public string? Full_Name { get; init; }
	public string? Locale { get; init; }
	public string? Name { get; init; }
	public string? Preferred_Library { get; init; }
	public string? SS_Id { get; init; }

	#endregion

	#region Overrides of JsonRecord<string>

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Full_Name fills the data section and Email the suffix. Customer_Id, Locale,
		// Preferred_Library and SS_Id stay out of the display.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Full_Name).Postfix.Add(Email);
	}

	#endregion
}
