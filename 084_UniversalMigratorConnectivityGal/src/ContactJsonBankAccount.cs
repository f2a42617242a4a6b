/*
 * Holds a contact's bank account details as read from JSON, and renders them as text. The property
 * names match the JSON keys except that lower-case bankInfoId maps to BankInfoId. ToString wraps
 * the output of PrintMembers in the type name and braces. PrintMembers writes the DisplayRecord
 * members first, then every property here in declaration order as Name = value pairs.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public record ContactJsonBankAccount :
	DisplayRecord
{
	[JsonPropertyName("ABACode")]
	public string ABACode { get; init; } = null!;

	[JsonPropertyName("BankAccountNumber")]
	public string BankAccountNumber { get; init; } = null!;

	/// <summary>
	/// BankAccountType arrives as a JSON number and is kept as a long code; it stays 0 when the key
	/// is missing, whereas the string properties stay null.
	/// </summary>
	[JsonPropertyName("BankAccountType")]
	public long BankAccountType { get; init; }

	[JsonPropertyName("bankInfoId")]
	public string BankInfoId { get; init; } = null!;

	[JsonPropertyName("BankInstitutionNumber")]
	public string BankInstitutionNumber { get; init; } = null!;

	[JsonPropertyName("BankName")]
	public string BankName { get; init; } = null!;

	[JsonPropertyName("BankTransit")]
	public string BankTransit { get; init; } = null!;

	[JsonPropertyName("BranchName")]
	public string BranchName { get; init; } = null!;

	[JsonPropertyName("CurrencyLocale")]
	public string CurrencyLocale { get; init; } = null!;

	[JsonPropertyName("CustomerNameOnBankAccount")]
	public string CustomerNameOnBankAccount { get; init; } = null!;

	[JsonPropertyName("SwiftCode")]
	public string SwiftCode { get; init; } = null!;

	public override string ToString()
	{
		StringBuilder T = new();
		_ = T.Append(nameof(ContactJsonBankAccount));
		_ = T.Append(@" { ");
		// The trailing space is always added because PrintMembers below returns true
		// unconditionally.
		if (PrintMembers(T)) _ = T.Append(@" ");
		_ = T.Append('}');
		return T.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// Only a true result from the base adds the comma, which separates the base members from
		// ABACode.
		bool output_seperator = base.PrintMembers(builder);
		if (output_seperator) _ = builder.Append(@", ");
		_ = builder.Append(nameof(ABACode));
		_ = builder.Append(@" = ");
		_ = builder.Append(ABACode);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankAccountNumber));
		_ = builder.Append(@" = ");
		_ = builder.Append(BankAccountNumber);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankAccountType));
		_ = builder.Append(@" = ");
		// The long is written as plain decimal digits, e.g. a type of 2 prints as BankAccountType
		// = 2.
		_ = builder.Append(BankAccountType);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankInfoId));
		_ = builder.Append(@" = ");
		_ = builder.Append(BankInfoId);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankInstitutionNumber));
		_ = builder.Append(@" = ");
		_ = builder.Append(BankInstitutionNumber);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankName));
		_ = builder.Append(@" = ");
		_ = builder.Append(BankName);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BankTransit));
		_ = builder.Append(@" = ");
		_ = builder.Append(BankTransit);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(BranchName));
		_ = builder.Append(@" = ");
		_ = builder.Append(BranchName);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(CurrencyLocale));
		_ = builder.Append(@" = ");
		_ = builder.Append(CurrencyLocale);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(CustomerNameOnBankAccount));
		_ = builder.Append(@" = ");
		_ = builder.Append(CustomerNameOnBankAccount);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(SwiftCode));
		_ = builder.Append(@" = ");
		_ = builder.Append(SwiftCode);
		// Returning true reports that members were written, which is how ToString decides to add
		// the space before the closing brace.
		return true;
	}
}
