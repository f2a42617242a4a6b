/*
 * Maps an account JSON object onto a read-only record, binding each wire field to a property
 * through JsonPropertyName, so "AcctNum" becomes Identifier_AccountNumber and
 * "CurrentBalanceWithSubAccounts" becomes Balance_Recursive. The diagnostics members extend
 * JsonBase's output: the debugger display builds on the base builder, and ToString and
 * PrintMembers print base members first, then this record's own.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Quickbooks;


namespace UniversalMigrator.Connectivity.Quickbooks;
public record AccountJson : JsonBase
{
	[JsonPropertyName("CurrencyRef")]
	public RefJson CurrencyId { get; init; }
	[JsonPropertyName("ParentRef")]
	public RefJson ParentAccountId { get; init; }
	[JsonPropertyName("Name")]
	public string Name { get; init; }
	[JsonPropertyName("FullyQualifiedName")]
	public string Name_FullyQualified { get; init; }
	[JsonPropertyName("Description")]
	public string Description { get; init; }
	[JsonPropertyName("Classification")]
	public AccountClassification Classification { get; init; }
	[JsonPropertyName("AccountType")]
	public AccountType1 Type1 { get; init; }
	[JsonPropertyName("AccountSubType")]
	public AccountType2 Type2 { get; init; }
	[JsonPropertyName("AcctNum")]
	public string Identifier_AccountNumber { get; init; }
	[JsonPropertyName("Active")]
	public bool IsActive { get; init; }
	[JsonPropertyName("SubAccount")]
	public bool IsSubAccount { get; init; }
	[JsonPropertyName("CurrentBalance")]
	public decimal Balance { get; init; }
	[JsonPropertyName("CurrentBalanceWithSubAccounts")]
	public decimal Balance_Recursive { get; init; }
	#region Debugging and Diagnostics.
	/// <summary>
	/// Starts from the base builder, then appends Type1 and Type2 to its Type part, the fully
	/// qualified name to Data and Classification to Postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type1)
		.Type.Add(Type2)
		.Data.Add(Name_FullyQualified)
		.Postfix.Add(Classification);
	/// <summary>
	/// Replaces the default record text with the shape "AccountJson { CurrencyId = ...,
	/// ParentAccountId = ..., ... }".
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(AccountJson));
		Builder.Append(" { ");
		// PrintMembers here always returns true, so the space before the closing brace is always
		// written.
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The ", " separator is added only when the base wrote members, so the output never starts
		// with a stray comma.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(CurrencyId)} = ");
		// The RefJson is appended as an object, so its own ToString decides the text, and a null
		// reference adds nothing after "CurrencyId = ".
		builder.Append(CurrencyId);
		builder.Append($", {nameof(ParentAccountId)} = ");
		builder.Append(ParentAccountId);
		builder.Append($", {nameof(Name)} = ");
		builder.Append(Name);
		builder.Append($", {nameof(Name_FullyQualified)} = ");
		builder.Append(Name_FullyQualified);
		builder.Append($", {nameof(Description)} = ");
		builder.Append(Description);
		builder.Append($", {nameof(Classification)} = ");
		builder.Append(Classification.ToString());
		builder.Append($", {nameof(Type1)} = ");
		builder.Append(Type1.ToString());
		builder.Append($", {nameof(Type2)} = ");
		builder.Append(Type2.ToString());
		builder.Append($", {nameof(Identifier_AccountNumber)} = ");
		builder.Append(Identifier_AccountNumber);
		builder.Append($", {nameof(IsActive)} = ");
		builder.Append(IsActive.ToString());
		builder.Append($", {nameof(IsSubAccount)} = ");
		builder.Append(IsSubAccount.ToString());
		builder.Append($", {nameof(Balance)} = ");
		builder.Append(Balance.ToString());
		builder.Append($", {nameof(Balance_Recursive)} = ");
		builder.Append(Balance_Recursive.ToString());
		// Returning true tells the caller that members were written.
		return true;
	}
	#endregion
}
