/*
 * Base record for custom screens that adds a firm id and an optional list of custom field
 * definitions to the string-keyed JSON record. It supplies the text, hash and equality that the
 * contact and practice area screens extend. Derived records call these overrides first and then
 * append their own members, so the member order here also sets the order of the derived output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial record CustomScreenJson
	: JsonRecord<String>
{
	public CustomScreenJson()
		:
		base()
	{
	}

	protected CustomScreenJson(CustomScreenJson original) : base(original)
	{
		FirmId = original.FirmId;
		// The array struct is copied, so the clone shares the same underlying elements, which an
		// ImmutableArray does not change.
		CustomControlList = original.CustomControlList;
	}

	#region Overrides of Object

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id);

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>
	/// A string that represents the current object.
	/// </returns>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(CustomScreenJson));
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

public partial record CustomScreenJson
{
	/// <summary>
	/// 	Gets the firm id.
	/// </summary>
	/// <remarks>
	/// 	The firm id.
	/// </remarks>
	public required Int64 FirmId { get; init; }
	public ImmutableArray<CustomFieldDefinitionJson>? CustomControlList { get; init; }

	#region Overrides of JsonRecord

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}

		builder.Append(value: nameof(FirmId));
		builder.Append(value: " = ");
		builder.Append(value: FirmId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(CustomControlList));
		builder.Append(value: " = ");
		// A null list goes through Nullable ToString and prints nothing after the equals sign.
		builder.Append(value: CustomControlList.ToString());
		return true;
	}

	public override Int32 GetHashCode()
	{
		var hash = base.GetHashCode();
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: FirmId);
		hash = (hash * -1521134295) +
		       EqualityComparer<ImmutableArray<CustomFieldDefinitionJson>?>.Default.GetHashCode(obj: CustomControlList);
		return hash;
	}

	#endregion
}

public partial record CustomScreenJson
	: IEquatable<CustomScreenJson>
{
	#region Overrides of JsonRecord

	protected override Type EqualityContract => typeof(CustomScreenJson);

	#endregion

	/// <summary>
	/// ImmutableArray equality compares the underlying array reference, not the elements, so two
	/// screens holding equal but separately built lists compare unequal; two null lists compare
	/// equal.
	/// </summary>
	public virtual Boolean Equals(CustomScreenJson? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<Int64>.Default.Equals(FirmId, other.FirmId) &&
		EqualityComparer<ImmutableArray<CustomFieldDefinitionJson>?>.Default.Equals(
			CustomControlList, other.CustomControlList);
}
