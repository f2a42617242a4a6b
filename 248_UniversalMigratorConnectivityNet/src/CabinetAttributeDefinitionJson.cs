using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A profile attribute as the cabinet attributes listing returns it; IDs are normalized when
/// listed.
/// </summary>
public record CabinetAttributeDefinitionJson : IdRecord<long>
{
	/// <summary>
	/// The maximum length <see cref="Value">value</see> that may be
	/// <see cref="CabinetAttributeValueJson">assigned</see> to this attribute;
	/// may be <see langword="null"/> if profile attribute
	/// does not impose <see cref="String.Length">length</see> limits.
	/// </summary>
	public int? maxLen { get; set; }

	/// <summary>
	/// <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute ID</see>
	/// name as it appears to the user in the profile.
	/// </summary>
	public string? Name { get; set; }

	/// <summary>
	/// A “#” to designate the type unless it's <c>String</c>, which is represented by a <c>0</c>.
	/// </summary>
	public string? Type { get; set; }

	/// <summary>
	/// One of two sets of possible values for the attribute. See also
	/// <see href="https://docs.vault.com/docs/response-data-types#subinfoallsubraderforattr">NetDocuments Subinfo Documentation</see>.
	/// </summary>
	public bool UseLookup { get; set; }

	/// <summary>
	/// If this attribute is a Child Lookup, the <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute ID</see>
	/// of the Parent Lookup attribute to which it is linked.
	/// </summary>
	public long? Linked { get; set; }

	/// <inheritdoc cref="IDebuggerDisplayRecord.GetDebuggerDisplayBuilder(DisplayBuilder)"/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		       .Type.Add(Type)
		          .Data.Add(Name);

	/// <summary>
	/// Full <see cref="ToString()"/> of me including type and all member values.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append($"{nameof(CabinetAttributeDefinitionJson)} {{");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	} //ToString()

	/// <summary>Prints the members of <see cref="CabinetAttributeDefinitionJson" />.</summary>
	/// <value>
	/// <see langword="true" /> if the type has members that were printed to the builder; otherwise, <see langword="false" />.
	/// </value>
	/// <remarks><inheritdoc cref="PrintMembers(StringBuilder)"/></remarks>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Members print in declaration order after the base members.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("maxLen = ");
		builder.Append(maxLen.ToString());
		builder.Append(", Name = ");
		builder.Append(Name);
		builder.Append(", Type = ");
		builder.Append(Type);
		builder.Append(", UseLookup = ");
		builder.Append(UseLookup.ToString());
		builder.Append(", Linked = ");
		builder.Append(Linked.ToString());
		return true;
	} //PrintMembers()

	/// <inheritdoc cref="object.GetHashCode()"/>
	public override int GetHashCode()
	{
		// Each nullable member hashes through EqualityComparer, so null values hash without
		// throwing.
		return ((((base.GetHashCode() * -1521134295
		      + EqualityComparer<int?>.Default.GetHashCode(maxLen)) * -1521134295
		      + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295
		      + EqualityComparer<string?>.Default.GetHashCode(Type)) * -1521134295
		      + EqualityComparer<bool>.Default.GetHashCode(UseLookup)) * -1521134295
		      + EqualityComparer<long?>.Default.GetHashCode(Linked);
	} //GetHashCode()

	/// <inheritdoc cref="object.Equals(object)"/>
	public virtual bool Equals(CabinetAttributeDefinitionJson? other)
	{
		// Linked is compared as a nullable long, so a null link and a normalized link never match.
		return ((object) this == other)
		    || (base.Equals(other)
		     && EqualityComparer<int?>.Default.Equals(maxLen, other.maxLen)
		     && EqualityComparer<string?>.Default.Equals(Name, other.Name)
		     && EqualityComparer<string?>.Default.Equals(Type, other.Type)
		     && EqualityComparer<bool>.Default.Equals(UseLookup, other.UseLookup)
		     && EqualityComparer<long?>.Default.Equals(Linked, other.Linked));
	} //Equals()

	/// <summary>Initializes a new instance of the <see cref="CabinetAttributeDefinitionJson" /> record.</summary>
	/// <param name="original">The <see cref="CabinetAttributeDefinitionJson" /> record to copy.</param>
	protected CabinetAttributeDefinitionJson(CabinetAttributeDefinitionJson original)
		: base(original)
	{
		// Used by the with expression in ListAsync; new members must be copied here or they are
		// dropped when IDs are normalized.
		maxLen    = original.maxLen;
		Name      = original.Name;
		Type      = original.Type;
		UseLookup = original.UseLookup;
		Linked    = original.Linked;
	} //Copy Constructor

	/// <summary>Initializes a new instance of the <see cref="CabinetAttributeDefinitionJson" /> record.</summary>
	/// <remarks>
	/// Default parameterless constructor for <see cref="CabinetAttributeDefinitionJson" /> record member initialization.
	/// </remarks>
	public CabinetAttributeDefinitionJson()
		: base() { }
} //Record CabinetAttributeDefinitionJson
