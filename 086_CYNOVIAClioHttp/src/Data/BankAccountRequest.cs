/*
 * Holds the optional details of a bank account and builds its request body as an ExpandoObject,
 * adding each field under its snake_case name in declaration order. It links no other records, so
 * every entry goes through AddProperty rather than AddIdProperty.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class BankAccountRequest : RequestBase
{
	public Optional<string?> Account_Number { get; set; } = new();
	public Optional<string?> Currency { get; set; } = new();
	public Optional<bool?> Default_Account { get; set; } = new();
	public Optional<string?> Domicile_Branch { get; set; } = new();
	public Optional<string?> General_Ledger_Number { get; set; } = new();
	public Optional<string?> Holder { get; set; } = new();
	public Optional<string?> Institution { get; set; } = new();
	public Optional<string?> Name { get; set; } = new();
	public Optional<string?> Swift { get; set; } = new();
	public Optional<string?> Transit_Number { get; set; } = new();
	/// <summary>
	/// Type is a nullable BankAccountType enum, the only field here that is neither a string nor a
	/// bool.
	/// </summary>
	public Optional<BankAccountType?> Type { get; set; } = new();

	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
		.AddProperty(Account_Number, "account_number")
		.AddProperty(Currency, "currency")
		.AddProperty(Default_Account, "default_account")
		.AddProperty(Domicile_Branch, "domicile_branch")
		.AddProperty(General_Ledger_Number, "general_ledger_number")
		.AddProperty(Holder, "holder")
		.AddProperty(Institution, "institution")
		.AddProperty(Name, "name")
		.AddProperty(Swift, "swift")
		.AddProperty(Transit_Number, "transit_number")
		.AddProperty(Type, "type");
}
