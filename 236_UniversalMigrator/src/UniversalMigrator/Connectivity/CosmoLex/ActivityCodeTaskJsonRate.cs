/*
 * Holds one rate for a task: its own TaskRateId, the TaskId it refers to, an optional rate, a
 * numeric rate level and a default-rate flag. ActivityCodeTaskJson carries these records in its
 * TaskRates array. Equals, GetHashCode, PrintMembers and the copy constructor each start from the
 * base record and then handle the five properties in one fixed order. Hashing repeatedly
 * multiplies by -1521134295 and adds, in unchecked arithmetic. A new property must go into all
 * four.
 */
using System;
using System.Collections.Generic;
using System.Data.Text;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

//https://help.cosmolex.com/reference/getactivitycode
/// <summary>
/// A rate for a task.
/// </summary>
public partial record ActivityCodeTaskJsonRate : JsonRecord, IHasId<string>
{
	/// <inheritdoc/>
	public required string TaskRateId { get; init; }	// "a01cc00b-013f-4997-9ff8-9eac2d5e4189"
	/// <summary>
	/// Stored as given; nothing here checks that it matches the TaskId of the task whose TaskRates
	/// array holds this rate.
	/// </summary>
	public required string TaskId { get; init; }	// "fa75d73a-1d6d-4136-96a1-db46e084d340",  // if it has a taskcode, the id that has the taskcode, else set to TaskID
	/// <summary>
	/// Null means no rate was given. Hashing and comparison go through Nullable&lt;Decimal&gt;, so
	/// null equals only null, and 265.0 equals 265.00 because decimal equality ignores scale.
	/// </summary>
	public decimal? Rate { get; init; }	// 265.0,
	/// <inheritdoc/>
	public long RateLevelId { get; init; }	// 1,
		// | RATE ROLES | RateLevelId for rate level |
		// | Partner | 1 |
		// | Associate | 2 |
		// | Paralegal | 3 |
	/// <inheritdoc/>
	public bool DefaultRateFlag { get; init; }	// false

	/// <summary>
	/// Reachable only through the interface, this makes TaskRateId rather than TaskId the key for
	/// IHasId&lt;String&gt; consumers, so the several rates of one task keep distinct ids.
	/// </summary>
	string IHasId<String>.Id => this.TaskRateId;

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0037:Use explicit type", Justification = "<Pending>")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0320:Make anonymous function static", Justification = "<Pending>")]
	#pragma warning disable IDE0037
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	#pragma warning restore IDE0037
	{
		// Adds the rate as "@" followed by its current-culture text, so 265.0 gives "@265.0" with
		// a dot separator, and a null Rate gives just "@".
		return
		base
		.GetDebuggerDisplayBuilder(Builder: Builder)
		.Data
		.AddExpression(this.Rate, $"@{this.Rate}")
		;
	}

	// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/proposals/csharp-9.0/records#built-in-equality
	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(value: nameof(ActivityCodeTaskJsonRate));
		builder.Append(value: " { ");
		// PrintMembers below always returns true, so a space always precedes the closing brace.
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
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}
		builder.Append(value: nameof(TaskRateId));
		builder.Append(value: " = ");
		builder.Append(value: this.TaskRateId);
		builder.Append(value: ", ");
		builder.Append(value: nameof(TaskId));
		builder.Append(value: " = ");
		builder.Append(value: this.TaskId);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Rate));
		builder.Append(value: " = ");
		// A null Rate prints as an empty string after "Rate = ".
		builder.Append(value: this.Rate.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(RateLevelId));
		builder.Append(value: " = ");
		builder.Append(value: this.RateLevelId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DefaultRateFlag));
		builder.Append(value: " = ");
		builder.Append(value: this.DefaultRateFlag.ToString());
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
						GetHashCode(obj: this.TaskRateId))
						*
						-1521134295)
						+
						EqualityComparer<String>
						.
						Default.
						GetHashCode(obj: this.TaskId))
						*
						-1521134295)
						+
						EqualityComparer<Nullable<Decimal>>
						.
						Default.
						GetHashCode(obj: this.Rate))
						*
						-1521134295)
						+
						EqualityComparer<Int64>
						.
						Default.
						GetHashCode(obj: this.RateLevelId))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.DefaultRateFlag))
				;

	/// <inheritdoc/>
	public virtual bool Equals(ActivityCodeTaskJsonRate? other)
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
		  x: this.TaskRateId,
		  y: other.TaskRateId)
	  &&
	  EqualityComparer<String>
	  .
	  Default.
	  Equals
		(
		  x: this.TaskId,
		  y: other.TaskId)
	  &&
	  EqualityComparer<Nullable<Decimal>>
	  .
	  Default.
	  Equals
		(
		  x: this.Rate,
		  y: other.Rate)
	  &&
	  EqualityComparer<Int64>
	  .
	  Default.
	  Equals
		(
		  x: this.RateLevelId,
		  y: other.RateLevelId)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.DefaultRateFlag,
		  y: other.DefaultRateFlag)
	);

	
	/// <inheritdoc/>
	protected ActivityCodeTaskJsonRate(ActivityCodeTaskJsonRate original) : base(original: original) 
	{
		// Copy constructor for with-expressions. All five values are copied after the base part,
		// and the string ids are shared rather than duplicated.
		this.TaskRateId = original.TaskRateId;
		this.TaskId = original.TaskId;
		this.Rate = original.Rate;
		this.RateLevelId = original.RateLevelId;
		this.DefaultRateFlag = original.DefaultRateFlag;
	}



	/// <inheritdoc/>
	public ActivityCodeTaskJsonRate() : base() { }
}
