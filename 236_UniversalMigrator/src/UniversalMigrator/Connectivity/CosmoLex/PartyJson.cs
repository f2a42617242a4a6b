/*
 * Holds one party record as read from the API: contact id, name, email, postal address, state and
 * country, phone numbers and label. It adds record value semantics written out by hand on top of
 * the JsonBase<string> part. ToString wraps the PrintMembers output in braces after the type name,
 * and PrintMembers lets the base write first before listing every property in declaration order.
 * GetHashCode and Equals walk the same seventeen properties in the same order, and the copy
 * constructor, which with-expressions go through, copies them one by one. A property added here
 * must be added to all four members, or that operation will silently ignore it.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// A JSON map of a Party of the API.
/// </summary>
public record PartyJson
	:	JsonBase<string>
{
	public string ContactId { get; init; }

	public string Name { get; init; }

	public string EmailAddress { get; init; }

	public string Address1 { get; init; }

	public string Address2 { get; init; }

	public string City { get; init; }

	public string Zip { get; init; }

	/// <summary>
	/// Typed as object, so whatever value deserialization places here is kept as it is. Equality
	/// and hashing then defer to that runtime object's own Equals and GetHashCode.
	/// </summary>
	public object StateId { get; init; }

	public long CountryId { get; init; }

	/// <summary>
	/// Typed as object like StateId, so it is compared, hashed and printed through the runtime
	/// value it holds.
	/// </summary>
	public object StateLongName { get; init; }

	public string CountryLongName { get; init; }

	/// <summary>
	/// The lower-case name is kept as declared. It prints as "type = " and takes part in equality
	/// like every other property.
	/// </summary>
	public long type { get; init; }

	public string WorkPhone { get; init; }

	public string CellPhone { get; init; }

	public string HomePhone { get; init; }

	public string Fax { get; init; }

	public string PartyLabel { get; init; }

	/// <summary>
	/// Only Name is added to the debugger display after the base entries, so two parties with equal
	/// names look alike there. ToString gives the full member list.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder )
		.Data.Add( Name );

	/// <summary>
	/// Represent the <see cref="PartyJson"/> as a <see cref="string"/> (for debugging purposes),
	/// intended for use in a debugger view.
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append( "PartyJson" );
		Builder.Append( " {" );
		// A true result adds a space before the closing brace, so the text ends with the last
		// member, a space and '}'.
		if ( PrintMembers( Builder ) )
			Builder.Append( ' ' );
		Builder.Append( '}' );

		return Builder.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		// The comma is added only when the base wrote members, so this type's list joins the
		// base's without a leading separator.
		if ( base.PrintMembers( builder ) )
			builder.Append( ", " );

		builder.Append( "ContactId = " );
		builder.Append( ContactId );
		builder.Append( ", " );
		builder.Append( "Name = " );
		builder.Append( Name );
		builder.Append( ", " );
		builder.Append( "EmailAddress = " );
		builder.Append( EmailAddress );
		builder.Append( ", " );
		builder.Append( "Address1 = " );
		builder.Append( Address1 );
		builder.Append( ", " );
		builder.Append( "Address2 = " );
		builder.Append( Address2 );
		builder.Append( ", " );
		builder.Append( "City = " );
		builder.Append( City );
		builder.Append( ", " );
		builder.Append( "Zip = " );
		builder.Append( Zip );
		builder.Append( ", " );
		builder.Append( "StateId = " );
		// Append(object) calls ToString on the stored value. A null StateId writes nothing after
		// the equals sign.
		builder.Append( StateId );
		builder.Append( ", " );
		builder.Append( "CountryId = " );
		builder.Append( CountryId );
		builder.Append( ", " );
		builder.Append( "StateLongName = " );
		builder.Append( StateLongName );
		builder.Append( ", " );
		builder.Append( "CountryLongName = " );
		builder.Append( CountryLongName );
		builder.Append( ", " );
		builder.Append( "type = " );
		builder.Append( type );
		builder.Append( ", " );
		builder.Append( "WorkPhone = " );
		builder.Append( WorkPhone );
		builder.Append( ", " );
		builder.Append( "CellPhone = " );
		builder.Append( CellPhone );
		builder.Append( ", " );
		builder.Append( "HomePhone = " );
		builder.Append( HomePhone );
		builder.Append( ", " );
		builder.Append( "Fax = " );
		builder.Append( Fax );
		builder.Append( ", " );
		builder.Append( "PartyLabel = " );
		builder.Append( PartyLabel );

		// Always true since members are always written, which ToString relies on to add the space.
		return true;
	}

	#region Standard Record Stuff

	/// <inheritdoc/>
	public override int GetHashCode()
	{
		// Overflow in the multiply-and-add chain is expected, and it must wrap rather than throw.
		unchecked
		{
			// The hash is seeded from the base hash, and each property then folds in as Hash *
			// -1521134295 plus its own hash, with null strings and objects giving 0. Parties equal
			// under Equals hash alike only while both methods keep the same property list.
			var Hash = base.GetHashCode() * -1521134295 +
				EqualityComparer<string>.Default.GetHashCode( ContactId );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Name );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( EmailAddress );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Address1 );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Address2 );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( City );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Zip );
			// For object properties the default comparer calls the stored value's own GetHashCode,
			// keeping the hash in step with how Equals compares them.
			Hash = Hash * -1521134295 + EqualityComparer<object>.Default.GetHashCode( StateId );
			Hash = Hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode( CountryId );
			Hash = Hash * -1521134295 + EqualityComparer<object>.Default.GetHashCode( StateLongName );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( CountryLongName );
			Hash = Hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode( type );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( WorkPhone );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( CellPhone );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( HomePhone );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Fax );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( PartyLabel );
			return Hash;
		}
	}

	/// <inheritdoc/>
	public virtual bool Equals( PartyJson? other )
	{
		// An identity match returns true at once. Otherwise the base must agree, then each
		// property is compared in turn, stopping at the first mismatch.
		return (object)this == other ||
			base.Equals( other ) &&
			EqualityComparer<string>.Default.Equals( ContactId, other.ContactId ) &&
			EqualityComparer<string>.Default.Equals( Name, other.Name ) &&
			EqualityComparer<string>.Default.Equals( EmailAddress, other.EmailAddress ) &&
			EqualityComparer<string>.Default.Equals( Address1, other.Address1 ) &&
			EqualityComparer<string>.Default.Equals( Address2, other.Address2 ) &&
			EqualityComparer<string>.Default.Equals( City, other.City ) &&
			EqualityComparer<string>.Default.Equals( Zip, other.Zip ) &&
			EqualityComparer<object>.Default.Equals( StateId, other.StateId ) &&
			EqualityComparer<long>.Default.Equals( CountryId, other.CountryId ) &&
			EqualityComparer<object>.Default.Equals( StateLongName, other.StateLongName ) &&
			EqualityComparer<string>.Default.Equals( CountryLongName, other.CountryLongName ) &&
			EqualityComparer<long>.Default.Equals( type, other.type ) &&
			EqualityComparer<string>.Default.Equals( WorkPhone, other.WorkPhone ) &&
			EqualityComparer<string>.Default.Equals( CellPhone, other.CellPhone ) &&
			EqualityComparer<string>.Default.Equals( HomePhone, other.HomePhone ) &&
			EqualityComparer<string>.Default.Equals( Fax, other.Fax ) &&
			EqualityComparer<string>.Default.Equals( PartyLabel, other.PartyLabel );
	}

	/// <summary>
	/// Copy a <see cref="PartyJson"/>.
	/// </summary>
	/// <param name="original">
	/// The <see cref="PartyJson"/> to copy from.
	/// </param>
	protected PartyJson( PartyJson original )
		:	base( original )
	{
		// With-expressions copy through this constructor. References are shared, including
		// whatever objects sit in StateId and StateLongName.
		ContactId = original.ContactId;
		Name = original.Name;
		EmailAddress = original.EmailAddress;
		Address1 = original.Address1;
		Address2 = original.Address2;
		City = original.City;
		Zip = original.Zip;
		StateId = original.StateId;
		CountryId = original.CountryId;
		StateLongName = original.StateLongName;
		CountryLongName = original.CountryLongName;
		type = original.type;
		WorkPhone = original.WorkPhone;
		CellPhone = original.CellPhone;
		HomePhone = original.HomePhone;
		Fax = original.Fax;
		PartyLabel = original.PartyLabel;
	}

	/// <summary>
	/// Create an empty <see cref="PartyJson"/>.
	/// </summary>
	public PartyJson()
	{
	}

	#endregion
}
