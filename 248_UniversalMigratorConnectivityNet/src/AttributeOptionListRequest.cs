using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Base of the requests that list lookup options for one profile attribute in one repository; the
/// concrete type chooses between parent and child lookups.
/// </summary>
public abstract record AttributeOptionListRequest : RepositoryIdRequest
{
	/// <summary>
	/// <see cref="CabinetAttributeDefinitionJson.Id">Profile Attribute</see>
	/// to query options for.
	/// This is the Profile ID to associated with the fetched <see cref="ParentAttributeOptionJson">Folder Attribute Options</see>.
	/// </summary>
	public long ProfileAttributeId { get; init; }

	/// <summary>
	/// Full <see cref="ToString()"/> of me including type and all member values.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append($"{nameof(AttributeOptionListRequest)} {{");

		// PrintMembers returns true whenever it wrote members, so a space goes before the closing
		// brace.
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	} //ToString()

	/// <summary>Prints the members of <see cref="AttributeOptionListRequest" />.</summary>
	/// <value>
	/// <see langword="true" /> if the type has members that were printed to the builder; otherwise, <see langword="false" />.
	/// </value>
	/// <remarks><inheritdoc cref="PrintMembers(StringBuilder)"/></remarks>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base members print first, with a comma separator only when they wrote something.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("ProfileAttributeId = ");
		builder.Append(ProfileAttributeId.ToString());
		return true;
	} //PrintMembers()

	/// <inheritdoc cref="object.GetHashCode()"/>
	public override int GetHashCode()
	{
		// Multiply-and-add combining folds the base hash with the ID, so records with the same
		// repository and different attribute IDs spread apart.
		return base.GetHashCode() * -1521134295
		     + EqualityComparer<long>.Default.GetHashCode(ProfileAttributeId);
	} //GetHashCode()

	/// <inheritdoc cref="object.Equals(object)"/>
	public virtual bool Equals(AttributeOptionListRequest? other)
	{
		// The base comparison runs first and also covers a null other, so other.ProfileAttributeId
		// is read only when other is non-null.
		return ((object) this == other)
		    || (base.Equals((RepositoryIdRequest?) other)
		     && EqualityComparer<long>.Default.Equals(ProfileAttributeId, other.ProfileAttributeId));
	} //Equals()

	/// <summary>Initializes a new instance of the <see cref="AttributeOptionListRequest" /> record.</summary>
	/// <param name="original">The <see cref="AttributeOptionListRequest" /> record to copy.</param>
	/// <remarks><inheritdoc cref="AttributeOptionListRequest()" path="/summary"/></remarks>
	protected AttributeOptionListRequest(AttributeOptionListRequest original)
		: base(original)
	{
		// The copy constructor backs the with expression; a new member must be copied here too, or
		// it is lost in copies.
		ProfileAttributeId = original.ProfileAttributeId;
	} //Copy Constructor

	/// <summary>Initializes a new abstract <see cref="AttributeOptionListRequest" /> record.</summary>
	/// <remarks>
	/// This default constructor is declared <see langword="protected" />
	/// so that <see langword="abstract" /> class hierarchies always avoid instantiation.
	/// </remarks>
	protected AttributeOptionListRequest() { }
} //Class AttributeOptionListRequest
