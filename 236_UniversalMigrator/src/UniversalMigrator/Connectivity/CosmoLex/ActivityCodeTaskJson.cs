/*
 * Holds one task-based activity code: its TaskId, an optional TaskCode, a name and description, a
 * rate-type number, a default rate, two activity flags and an optional array of
 * ActivityCodeTaskJsonRate entries. Through the explicit IHasId<String> implementation the record
 * is keyed by TaskId. The parameterless constructor seeds TaskId with DatabaseKey<String>.Default.
 * Equals, GetHashCode, PrintMembers and the copy constructor each begin with the base record and
 * then handle the nine properties in one fixed order. Hashing multiplies by -1521134295 and adds,
 * with unchecked wrapping, and a new property must go into all four.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data.Text;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

// https://help.cosmolex.com/reference/getactivitycode
/// <summary>
/// Represents a task-based activity code.
/// </summary>
public partial record ActivityCodeTaskJson : JsonRecord, IHasId<string>
{
	/// <inheritdoc/>
	public required string TaskId { get; init; }	// "fa75d73a-1d6d-4136-96a1-db46e084d340",  // if it has a taskcode, the id that has the taskcode, else set to TaskID
	/// <inheritdoc/>
	public ImmutableArray<ActivityCodeTaskJsonRate>? TaskRates { get; init; }
	/// <inheritdoc/>
	public string? TaskCode { get; init; }	// Use this value for the Task Code “UTBMS” field. "A201",
	//"LegacyExportKey": null
	/// <inheritdoc/>
	public required string Name { get; init; }	// "A201_GeneralResearchAndInvestigation",
	/// <inheritdoc/>
	public string? Description { get; init; }	// "Legal Research: Recherche générale et étude",
	/// <inheritdoc/>
	public long RateTypeId { get; init; }	// 1,
		// | RATE TYPES | RateTypeId for rate level |
		// | Matter (Col) | 0 |
		// | Client Matter | 1 |
		// | Activity Code | 2 |
	/// <inheritdoc/>
	public decimal DefaultRate { get; init; }	// 265.0,
	/// <inheritdoc/>
	public bool InactiveFlag { get; init; }	// "true when this task code is NOT active; false when active",
	/// <inheritdoc/>
	public bool Active { get; init; }	// false,
	//"HasOpenMatters": false

	string IHasId<String>.Id => this.TaskId;

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0037:Use explicit type", Justification = "<Pending>")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0320:Make anonymous function static", Justification = "<Pending>")]
	#pragma warning disable IDE0037
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	#pragma warning restore IDE0037
	{
		// Only Name is added to the base debugger text; the ids and rates are left out.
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
		// Uses the usual record text layout, for example "ActivityCodeTaskJson { TaskId = ...,
		// Active = False }".
		StringBuilder builder = new StringBuilder();
		builder.Append(value: nameof(ActivityCodeTaskJson));
		builder.Append(value: " { ");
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
		// Base members come first, with a comma only when the base wrote any.
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}
		builder.Append(value: nameof(TaskId));
		builder.Append(value: " = ");
		builder.Append(value: this.TaskId);
		builder.Append(value: ", ");
		builder.Append(value: nameof(TaskRates));
		builder.Append(value: " = ");
		// ToString is called on the nullable wrapper, so a missing rate array prints as an empty
		// string after "TaskRates = ".
		builder.Append(value: this.TaskRates.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(TaskCode));
		builder.Append(value: " = ");
		// TaskCode and Description may be null; in that case Append adds nothing and the text
		// reads "TaskCode = , ...".
		builder.Append(value: this.TaskCode);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Name));
		builder.Append(value: " = ");
		builder.Append(value: this.Name);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Description));
		builder.Append(value: " = ");
		builder.Append(value: this.Description);
		builder.Append(value: ", ");
		builder.Append(value: nameof(RateTypeId));
		builder.Append(value: " = ");
		// RateTypeId prints as a plain number, such as 1, not as a rate-type name.
		builder.Append(value: this.RateTypeId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DefaultRate));
		builder.Append(value: " = ");
		// DefaultRate prints through the current culture, so 265.0 can appear as "265,0" where the
		// decimal separator is a comma.
		builder.Append(value: this.DefaultRate.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(InactiveFlag));
		builder.Append(value: " = ");
		builder.Append(value: this.InactiveFlag.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Active));
		builder.Append(value: " = ");
		builder.Append(value: this.Active.ToString());
		// Always true, so ToString always writes the space before the closing brace.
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
						GetHashCode(obj: this.TaskId))
						*
						-1521134295)
						+
						EqualityComparer<Nullable<ImmutableArray<ActivityCodeTaskJsonRate>>>
						.
						Default.
						GetHashCode(obj: this.TaskRates))
						*
						-1521134295)
						+
						EqualityComparer<String>
						.
						Default.
						GetHashCode(obj: this.TaskCode))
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
						EqualityComparer<Int64>
						.
						Default.
						GetHashCode(obj: this.RateTypeId))
						*
						-1521134295)
						+
						EqualityComparer<Decimal>
						.
						Default.
						GetHashCode(obj: this.DefaultRate))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.InactiveFlag))
						*
						-1521134295)
						+
						EqualityComparer<Boolean>
						.
						Default.
						GetHashCode(obj: this.Active))
				;

	/// <inheritdoc/>
	public virtual bool Equals(ActivityCodeTaskJson? other)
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
		  x: this.TaskId,
		  y: other.TaskId)
	  &&
	  EqualityComparer<Nullable<ImmutableArray<ActivityCodeTaskJsonRate>>>
	  .
	  Default.
	  Equals
		(
		  x: this.TaskRates,
		  y: other.TaskRates)
	  &&
	  EqualityComparer<String>
	  .
	  Default.
	  Equals
		(
		  x: this.TaskCode,
		  y: other.TaskCode)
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
	  EqualityComparer<Int64>
	  .
	  Default.
	  Equals
		(
		  x: this.RateTypeId,
		  y: other.RateTypeId)
	  &&
	  EqualityComparer<Decimal>
	  .
	  Default.
	  Equals
		(
		  x: this.DefaultRate,
		  y: other.DefaultRate)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.InactiveFlag,
		  y: other.InactiveFlag)
	  &&
	  EqualityComparer<Boolean>
	  .
	  Default.
	  Equals
		(
		  x: this.Active,
		  y: other.Active)
	);

	
	/// <inheritdoc/>
	protected ActivityCodeTaskJson(ActivityCodeTaskJson original) : base(original: original) 
	{
		// Copy constructor for with-expressions. TaskRates is copied as the ImmutableArray struct,
		// so the copy points at the same underlying array. ImmutableArray equality compares that
		// array reference. As a result, the TaskRates check in Equals passes for a copy, but fails
		// for two separately built records whose rate lists hold the same values.
		this.TaskId = original.TaskId;
		this.TaskRates = original.TaskRates;
		this.TaskCode = original.TaskCode;
		this.Name = original.Name;
		this.Description = original.Description;
		this.RateTypeId = original.RateTypeId;
		this.DefaultRate = original.DefaultRate;
		this.InactiveFlag = original.InactiveFlag;
		// Active is copied independently of InactiveFlag, and nothing in this record keeps the two
		// flags opposite.
		this.Active = original.Active;
	}



	/// <inheritdoc/>
	public ActivityCodeTaskJson() : base() { this.TaskId = DatabaseKey<String>.Default; }
}
