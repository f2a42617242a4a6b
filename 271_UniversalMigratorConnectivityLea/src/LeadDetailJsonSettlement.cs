/*
 * Record for a settlement on a lead: an optional date, four optional decimal money figures, a
 * summary and notes.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonSettlement : System.Text.Json.JsonRecord<long>
{
	public System.Nullable<System.DateTimeOffset> Date { get; init; }

	/// <summary>
	/// Amount, Expenses, Fee and ReferralFee are nullable decimals, so a missing figure stays null
	/// instead of reading as zero.
	/// </summary>
	public System.Nullable<decimal> Amount { get; init; }

	public System.Nullable<decimal> Expenses { get; init; }

	public System.Nullable<decimal> Fee { get; init; }

	public System.Nullable<decimal> ReferralFee { get; init; }

	public string Summary { get; init; }

	public string Notes { get; init; }

	/// <summary>
	/// The debugger summary shows Summary as data and Amount as a postfix expression.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Summary)
		.Postfix.AddExpression(Amount);
}
