using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Child lookup variant; it adds no members, so equality and hashing defer to the base.
/// </summary>
public record ChildAttributeOptionListRequest : AttributeOptionListRequest
{
	/// <summary>
	/// Full <see cref="ToString()"/> of me including type and all member values.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append($"{nameof(ChildAttributeOptionListRequest)} {{");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	} //ToString()

	/// <summary>Prints the members of <see cref="ChildAttributeOptionListRequest" />.</summary>
	/// <value>
	/// <see langword="true" /> if the type has members that were printed to the builder; otherwise, <see langword="false" />.
	/// </value>
	/// <remarks><inheritdoc cref="PrintMembers(StringBuilder)"/></remarks>
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	/// <inheritdoc cref="object.GetHashCode()"/>
	public override int GetHashCode() => base.GetHashCode();

	/// <inheritdoc cref="object.Equals(object)"/>
	public virtual bool Equals(ChildAttributeOptionListRequest? other)
	{
		// The base equality also compares runtime types, so a child request never equals a parent
		// request with the same IDs.
		return ((object) this == other) || base.Equals(other);
	} //Equals()

	/// <summary>Initializes a new instance of the <see cref="ChildAttributeOptionListRequest" /> record.</summary>
	/// <param name="original">The <see cref="ChildAttributeOptionListRequest" /> record to copy.</param>
	protected ChildAttributeOptionListRequest(ChildAttributeOptionListRequest original)
		: base(original) { }

	/// <summary>Initializes a new instance of the <see cref="ChildAttributeOptionListRequest" /> record.</summary>
	/// <remarks>
	/// Default parameterless constructor for <see cref="ChildAttributeOptionListRequest" /> record member initialization.
	/// </remarks>
	public ChildAttributeOptionListRequest() { }
} //Record ChildAttributeOptionListRequest
