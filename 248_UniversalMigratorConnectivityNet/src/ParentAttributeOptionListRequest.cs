using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Parent lookup variant; it adds no members, so equality and hashing defer to the base.
/// </summary>
public record ParentAttributeOptionListRequest : AttributeOptionListRequest
{
	/// <summary>
	/// Full <see cref="ToString()"/> of me including type and all member values.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append($"{nameof(ParentAttributeOptionListRequest)} {{");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	} //ToString()

	/// <summary>Prints the members of <see cref="ParentAttributeOptionListRequest" />.</summary>
	/// <value>
	/// <see langword="true" /> if the type has members that were printed to the builder; otherwise, <see langword="false" />.
	/// </value>
	/// <remarks><inheritdoc cref="PrintMembers(StringBuilder)"/></remarks>
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	/// <inheritdoc cref="object.GetHashCode()"/>
	public override int GetHashCode() => base.GetHashCode();

	/// <inheritdoc cref="object.Equals(object)"/>
	public virtual bool Equals(ParentAttributeOptionListRequest? other)
	{
		// The base equality also compares runtime types, so a parent request never equals a child
		// request with the same IDs.
		return ((object) this == other) || base.Equals(other);
	} //Equals()

	/// <summary>Initializes a new instance of the <see cref="ParentAttributeOptionListRequest" /> record.</summary>
	/// <param name="original">The <see cref="ParentAttributeOptionListRequest" /> record to copy.</param>
	protected ParentAttributeOptionListRequest(ParentAttributeOptionListRequest original)
		: base(original) { }

	/// <summary>Initializes a new instance of the <see cref="ParentAttributeOptionListRequest" /> record.</summary>
	/// <remarks>
	/// Default parameterless constructor for <see cref="ParentAttributeOptionListRequest" /> record member initialization.
	/// </remarks>
	public ParentAttributeOptionListRequest() { }
} //Record ParentAttributeOptionListRequest
