/*
 * Models one user record with flags, name parts and three nested records for rates, access and
 * revenue; the reference-type fields are nullable, so a missing value stays null.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record UserJson : JsonBase
{
	public string?			Href			{ get; init; }
	public bool				Disabled		{ get; init; }
	public bool				Exempt			{ get; init; }
	public bool				Registered		{ get; init; }
	public bool				Registrant		{ get; init; }
	public bool				Primary			{ get; init; }
	public string?			Email			{ get; init; }
	public string?			Name			{ get; init; }
	public string?			First			{ get; init; }
	public string?			Last			{ get; init; }
	public UserJsonRates?	Rates			{ get; init; }
	public UserJsonAccess?	Access			{ get; init; }
	public string?			Role			{ get; init; }
	public UserJsonRevenue? Revenue			{ get; init; }
	public string?			Initials		{ get; init; }


	/// <summary>
	/// The debugger view puts Email in the data section and First with Last in the postfix, and
	/// passes Disabled to the status section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email).Postfix.Add(First, Last).Status.IsNotEnabled(Disabled);
}
