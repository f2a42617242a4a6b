/*
 * Custom screen record for a practice area that adds the area's id and name to the base firm-level
 * screen. It extends the base text, hash and equality, always appending the area members after the
 * base ones. The parameterless constructor seeds the name with "Core Data" before any object
 * initializer runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial record PracticeAreaCustomScreenJson
	: CustomScreenJson
{
	public PracticeAreaCustomScreenJson()
		:
		base()
	{
		// This runs before the object initializer, so an initializer value for the required
		// PracticeAreaName replaces this text.
		PracticeAreaName = "Core Data";
	}

	/// <summary>
	/// Copies both area fields after the base copies FirmId and CustomControlList, so a with
	/// expression keeps the area id and name unless it sets them.
	/// </summary>
	protected PracticeAreaCustomScreenJson(PracticeAreaCustomScreenJson original) : base(original)
	{
		PracticeAreaId = original.PracticeAreaId;
		PracticeAreaName = original.PracticeAreaName;
	}

	#region Overrides of Object

	/// <summary>
	/// Adds Id to the Id part of the base display and the area name as data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id)
			.Data.Add(value: PracticeAreaName);

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>
	/// A string that represents the current object.
	/// </returns>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(PracticeAreaCustomScreenJson));
		builder.Append(value: ' ');
		builder.Append(value: '{');
		if (PrintMembers(builder: builder))
		{
			builder.Append(value: ' ');
		}
		builder.Append(value: '}');
		return builder.ToString();
	}

	#endregion
}

public partial record PracticeAreaCustomScreenJson
{
	/// <summary>
	/// 	Gets the practice area id.
	/// </summary>
	/// <remarks>
	/// 	The practice area id.
	/// </remarks>
	public required Int64 PracticeAreaId { get; init; }

	/// <summary>
	/// 	Gets the practice area name.
	/// </summary>
	/// <remarks>
	/// 	The practice area name.
	/// </remarks>
	public required String? PracticeAreaName { get; init; }

	#region Overrides of JsonRecord

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}

		builder.Append(value: nameof(PracticeAreaId));
		builder.Append(value: " = ");
		builder.Append(value: PracticeAreaId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(PracticeAreaName));
		builder.Append(value: " = ");
		// A null name appends nothing, which leaves "PracticeAreaName = " at the end of the member
		// list.
		builder.Append(value: PracticeAreaName);
		return true;
	}

	public override Int32 GetHashCode()
	{
		var hash = base.GetHashCode();
		// A PracticeAreaId of 7 hashes to 7, so this step yields baseHash * -1521134295 + 7,
		// wrapping on overflow in the default unchecked context.
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: PracticeAreaId);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: PracticeAreaName);
		return hash;
	}

	#endregion
}

public partial record PracticeAreaCustomScreenJson
	: IEquatable<PracticeAreaCustomScreenJson>
{
	#region Overrides of JsonRecord

	protected override Type EqualityContract => typeof(PracticeAreaCustomScreenJson);

	#endregion

	/// <summary>
	/// Both area fields take part, so two screens with the same firm and controls but different
	/// area ids are unequal.
	/// </summary>
	public virtual Boolean Equals(PracticeAreaCustomScreenJson? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<Int64>.Default.Equals(PracticeAreaId, other.PracticeAreaId) &&
		EqualityComparer<String?>.Default.Equals(PracticeAreaName, other.PracticeAreaName);
}
