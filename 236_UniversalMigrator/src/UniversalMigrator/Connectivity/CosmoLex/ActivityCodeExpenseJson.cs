/*
 * Holds one expense activity code as a record with required Code, Name and Description strings, a
 * unit price and three flags, built on JsonRecord<string>. Equality, hashing, text output and the
 * copy used by with-expressions are each written out by hand. Each starts from the base record's
 * result and then handles the seven properties in one fixed order. Hashing multiplies the running
 * value by -1521134295 and adds the next property's hash, in unchecked arithmetic so overflow
 * wraps. A property added later must go into Equals, GetHashCode, PrintMembers and the copy
 * constructor together, or equal values could print or hash differently.
 */
using System;
using System.Collections.Generic;
using System.Data.Text;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

// https://help.cosmolex.com/reference/getactivitycodeexpense
/// <summary>
/// An activity code for a non-task-related expense.
/// </summary>
public partial record ActivityCodeExpenseJson : JsonRecord<string>, IEquatable<ActivityCodeExpenseJson>
{
	// https://help.cosmolex.com/docs/activity-code-for-expense
	/// <inheritdoc/>
	public required string Code { get; init; }   // "CODE"
	/// <inheritdoc/>
	public required string Name { get; init; }   // "CODE"
	/// <inheritdoc/>
	public required string Description { get; init; }
	/// <inheritdoc/>
	public decimal UnitPrice { get; init; }
	/// <inheritdoc/>
	public bool Utbms { get; init; }
	/// <inheritdoc/>
	public bool Active { get; init; }
	/// <inheritdoc/>
	public bool InactiveFlag { get; init; }

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0037:Use explicit type", Justification = "<Pending>")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0320:Make anonymous function static", Justification = "<Pending>")]
	#pragma warning disable IDE0037
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	#pragma warning restore IDE0037
	{
		// Only Name is added to the base debugger text, so the other six properties stay out of
		// the debugger view.
		return
		base
		.GetDebuggerDisplayBuilder(Builder: Builder)
		.Data
		.Add(Name)
		;
	}

	// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/proposals/csharp-9.0/records#built-in-equality
	/// <inheritdoc/>
	public override string ToString()
	{
		// Produces the usual record text layout: the type name, then braces around the member list
		// that PrintMembers writes.
		StringBuilder builder = new StringBuilder();
		builder.Append(value: nameof(ActivityCodeExpenseJson));
		builder.Append(value: " { ");
		// The PrintMembers override below always returns true, so the space before the closing
		// brace is always written, as in "ActivityCodeExpenseJson { ..., InactiveFlag = False }".
		if (PrintMembers(builder: builder))
		{
			builder.Append(value: ' ');
		}
		builder.Append(value: '}');
		return builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first, and the comma is added only when the base reports it wrote
		// something, so the list never starts with a stray separator.
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}
		builder.Append(value: nameof(Code));
		builder.Append(value: " = ");
		// A null Code appends nothing, leaving "Code = " followed directly by the next separator.
		builder.Append(value: this.Code);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Name));
		builder.Append(value: " = ");
		builder.Append(value: this.Name);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Description));
		builder.Append(value: " = ");
		builder.Append(value: this.Description);
		builder.Append(value: ", ");
		builder.Append(value: nameof(UnitPrice));
		builder.Append(value: " = ");
		// decimal.ToString() uses the current culture and keeps the stored scale, so 12.50 prints
		// as "12.50", or as "12,50" under a culture that uses a comma for decimals.
		builder.Append(value: this.UnitPrice.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Utbms));
		builder.Append(value: " = ");
		// Booleans print as "True" or "False".
		builder.Append(value: this.Utbms.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Active));
		builder.Append(value: " = ");
		builder.Append(value: this.Active.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(InactiveFlag));
		builder.Append(value: " = ");
		builder.Append(value: this.InactiveFlag.ToString());
		// Always reports that members were written, which ToString uses to decide whether to add
		// the space before the closing brace.
		return true;
	}

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0370:Suppression is unnecessary", Justification = "<Pending>")]
	public override int GetHashCode()
	=> unchecked
	(
	  (
		(
		  (
			(
			  (
				(
				  (
					  ((
						(
						(
						(
						(
						base.
						GetHashCode()
						*
						-1521134295)
						+
						EqualityComparer<String>
						.
						Default.
						GetHashCode(obj: this.Code))
						*
						-1521134295)
						+
						EqualityComparer<String>
						.
						Default.
						GetHashCode(obj: this.Name))
						*
						-1521134295)
						+
						EqualityComparer<String>
						.
						Default.
						GetHashCode(obj: this.Description))
						*
						-1521134295)
						+
						EqualityComparer<Decimal>
						.
						Default.
						GetHashCode(obj: this.UnitPrice))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.Utbms))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.Active))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.InactiveFlag))
				;

	/// <inheritdoc/>
	public virtual bool Equals(ActivityCodeExpenseJson? other)
	=> object.ReferenceEquals(this, other)
	||
	(
	  base.Equals(other: other)
	  &&
	  EqualityComparer<String>
	  .
	  Default.
	  Equals
		(
		  x: this.Code,
		  y: other.Code)
	  &&
	  EqualityComparer<String>
	  .
	  Default.
	  Equals
		(
		  x: this.Name,
		  y: other.Name)
	  &&
	  EqualityComparer<String>
	  .
	  Default.
	  Equals
		(
		  x: this.Description,
		  y: other.Description)
	  &&
	  EqualityComparer<Decimal>
	  .
	  Default.
	  Equals
		(
		  x: this.UnitPrice,
		  y: other.UnitPrice)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.Utbms,
		  y: other.Utbms)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.Active,
		  y: other.Active)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.InactiveFlag,
		  y: other.InactiveFlag)
	);

	
	/// <inheritdoc/>
	protected ActivityCodeExpenseJson(ActivityCodeExpenseJson original) : base(original: original) 
	{
		// Runs for with-expressions after the base part has been copied. Each property is copied
		// as it stands, so the copy shares the same string instances rather than duplicating them.
		this.Code = original.Code;
		this.Name = original.Name;
		this.Description = original.Description;
		this.UnitPrice = original.UnitPrice;
		this.Utbms = original.Utbms;
		this.Active = original.Active;
		this.InactiveFlag = original.InactiveFlag;
	}



	/// <inheritdoc/>
	public ActivityCodeExpenseJson() : base() { }
}
