/*
 * Holds one company entry of a user record, its name and email, and shows both in the debugger
 * display.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace UniversalMigrator.Connectivity.Honeybook;

public record UserJsonCompanies : JsonBase
{
	protected override Type EqualityContract => typeof ( UserJsonCompanies );

	public string? Company_Name { get; init; }
	public string? Email { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Company_Name)
			.Postfix.Add(Email);

}
