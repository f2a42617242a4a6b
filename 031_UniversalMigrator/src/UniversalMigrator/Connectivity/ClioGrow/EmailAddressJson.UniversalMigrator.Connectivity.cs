/*
 * Holds one e-mail address with its name and default flag, and shows them in the debugger display.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

using System;

/// <summary>
/// Represents the JSON data type 'EmailAddressJson'.
/// </summary>
public record EmailAddressJson : JsonBase
{
	public string? Address { get; init; }

	public EmailAddressJsonName Name { get; init; }

	public bool? Default_Email { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The status is added only when Default_Email is true; false and null both leave it out.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Name)
			.Data.Add(Address)
			.StatusIf(Default_Email == true, "Is Default");
	}
}
