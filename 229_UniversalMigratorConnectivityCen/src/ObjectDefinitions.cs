using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// A <see cref="Record">record</see> containing <see cref="IdRecord{T}.Id"/> and <see cref="Name"/> fields that describes a legal object type.
/// </summary>
public record DefaultObjectDefinition : IdRecord<long>
{
	/// <summary>
	/// <inheritdoc cref="DefaultObjectDefinition"/>
	/// </summary>
	/// <remarks>
	/// This constructor is used for deserialization.
	/// </remarks>
	public DefaultObjectDefinition() { }

	/// <inheritdoc cref="ProtectedObjectDefinitionNames.Name"/>
	public required string Name { get; init; }

#region Debugging and Printing Members
	/// <summary>
	/// Provides key/value data about this <see cref="DefaultObjectDefinition"/>'s <see cref="Name"/> in addition to any data provided by <see cref="IdRecord{T}.GetDebuggerDisplayBuilder(DisplayBuilder)">GetDebuggerDisplayBuilder</see> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="Builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="DefaultObjectDefinition"/>'s member and object data.</param>
	/// <returns>The <see cref="DisplayBuilder"/> used for debugging, either through the default implementation or by any overrides.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	/// <summary>
	/// Builds a string based on this <see cref="DefaultObjectDefinition"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// The name comes from nameof, so renaming the record updates this text, and the generic
		// subclass, which passes the same nameof, prints the same name.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(DefaultObjectDefinition));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="DefaultObjectDefinition"/>'s <see cref="Name"/> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="DefaultObjectDefinition"/>'s member and object data.</param>
	/// <returns><c>true</c> if this <see cref="DefaultObjectDefinition"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base Id data is written first. The separator only goes in when the base reported
		// that it wrote members.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Name));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		// Name is required but may still hold null after deserialization, and StringBuilder.Append
		// then writes nothing, so the output reads "Name = " with no value.
		_ = builder.Append(Name);
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Gets a hash code for this <see cref="DefaultObjectDefinition"/> based on the <see cref="Name"/> item it contains and its base <see cref="ILongDataRecord.Id"/> item.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		(base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
	/// <summary>
	/// Determines if the <see cref="Name"/> and <see cref="ILongDataRecord.Id"/> items of this <see cref="DefaultObjectDefinition"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="DefaultObjectDefinition"/> to compare to.</param>
	/// <returns><c>true</c> if the <see cref="Name"/> and <see cref="ILongDataRecord.Id"/> items are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(DefaultObjectDefinition? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Name, other.Name));

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected DefaultObjectDefinition(DefaultObjectDefinition original)
		: base(original) => Name = original.Name;
#endregion
}

/// <summary>
/// A <see cref="Record">record</see> containing the fields common to <see cref="DefaultObjectDefinition"/> and <see cref="FieldSet{DefaultFieldDefinition, DefaultOptionDefinition}"/> that describes a legal object type.
/// </summary>
/// <typeparam name="TFieldSet">The type of <see cref="FieldSet{TField, TOption}"/> used to describe the legal fields for this <see cref="Record">object type</see>.</typeparam>
public record DefaultObjectDefinition<TFieldSet> : DefaultObjectDefinition
	where TFieldSet : FieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
{
	/// <summary>
	/// <inheritdoc cref="DefaultObjectDefinition"/>
	/// </summary>
	/// <remarks>
	/// This constructor is used for deserialization.
	/// </remarks>
	public DefaultObjectDefinition() { }

	/// <summary>
	/// The <typeparamref name="TFieldSet"/> that describes the legal fields associated with this <see cref="Record">object type</see>.
	/// </summary>
	public required TFieldSet Fields { get; init; }

#region Debugging and Printing Members
	/// <summary>
	/// Builds a string based on this <see cref="DefaultObjectDefinition{TFieldSet}"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// This uses the non-generic name, so debugger text does not show which TFieldSet type is
		// in use.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(DefaultObjectDefinition));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="DefaultObjectDefinition{TFieldSet}"/>'s <see cref="DefaultObjectDefinition.Name">Name</see> and <see cref="Fields"/> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="DefaultObjectDefinition{TFieldSet}"/>'s member and object data.</param>
	/// <returns><c>true</c> if this <see cref="DefaultObjectDefinition{TFieldSet}"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Fields goes after Name, so the printed order is Id data, then Name, then Fields.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Fields));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		// Appending Fields calls its ToString, which nests the whole field set's text, with its
		// own braces, inside this record's text.
		_ = builder.Append(Fields);
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Gets a hash code for this <see cref="DefaultObjectDefinition{TFieldSet}"/> based on the <see cref="Fields"/>, <see cref="DefaultObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items it contains.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		(base.GetHashCode() * -1521134295) + EqualityComparer<TFieldSet>.Default.GetHashCode(Fields);
	/// <summary>
	/// Determines if the <see cref="Fields"/>, <see cref="DefaultObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items of this <see cref="DefaultObjectDefinition{TFieldSet}"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="DefaultObjectDefinition{TFieldSet}"/> to compare to.</param>
	/// <returns><c>true</c> if the <see cref="Fields"/>, <see cref="DefaultObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(DefaultObjectDefinition<TFieldSet>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<TFieldSet>.Default.Equals(Fields, other.Fields));

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected DefaultObjectDefinition(DefaultObjectDefinition<TFieldSet> original)
		: base(original) => Fields = original.Fields;
#endregion
}

/// <summary>
/// A <see cref="Record">record</see> containing <see cref="IdRecord{T}.Id"/> and <see cref="Name"/> fields that describes a legal object type. <see cref="GetFieldList"/> returns all fields associated with the record without the need to traverse the record's fields.
/// </summary>
public abstract record ResolvedObjectDefinition : IdRecord<long>
{
	/// <summary>
	/// <inheritdoc cref="ResolvedObjectDefinition"/>
	/// </summary>
	/// <remarks>
	/// This constructor is used for deserialization.
	/// </remarks>
	protected ResolvedObjectDefinition() { }

	/// <inheritdoc cref="ProtectedObjectDefinitionNames.Name"/>
	public required string Name { get; init; }
	
	/// <summary>
	/// Returns a <see cref="List{T}"/> of all non-null <see cref="FieldDefinitionJson"/> objects contained in this <see cref="ResolvedObjectDefinition"/>.
	/// </summary>
	public abstract List<FieldDefinitionJson> GetFieldList();

#region Debugging and Printing Members
	/// <summary>
	/// Provides key/value data about this <see cref="ResolvedObjectDefinition"/>'s <see cref="Name"/> in addition to any data provided by <see cref="IdRecord{T}.GetDebuggerDisplayBuilder(DisplayBuilder)">GetDebuggerDisplayBuilder</see> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="Builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="ResolvedObjectDefinition"/>'s member and object data.</param>
	/// <returns>The <see cref="DisplayBuilder"/> used for debugging, either through the default implementation or by any overrides.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	/// <summary>
	/// Builds a string based on this <see cref="ResolvedObjectDefinition"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// ResolvedObjectDefinition is abstract, so this text is produced only through a derived
		// record that does not override ToString.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(ResolvedObjectDefinition));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="ResolvedObjectDefinition"/>'s <see cref="Name"/> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="ResolvedObjectDefinition"/>'s member and object data.</param>
	/// <returns><c>true</c> if this <see cref="ResolvedObjectDefinition"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first, and the separator is written only when the base appended
		// something.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Name));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Name);
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Gets a hash code for this <see cref="ResolvedObjectDefinition"/> based on the <see cref="Name"/> item it contains and its base <see cref="ILongDataRecord.Id"/> item.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		(base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
	/// <summary>
	/// Determines if the <see cref="Name"/> and <see cref="ILongDataRecord.Id"/> items of this <see cref="ResolvedObjectDefinition"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="ResolvedObjectDefinition"/> to compare to.</param>
	/// <returns><c>true</c> if the <see cref="Name"/> and <see cref="ILongDataRecord.Id"/> items are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(ResolvedObjectDefinition? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Name, other.Name));

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected ResolvedObjectDefinition(ResolvedObjectDefinition original)
		: base(original) => Name = original.Name;
#endregion
}

/// <summary>
/// A <see cref="Record">record</see> containing the fields common to <see cref="ResolvedObjectDefinition"/> and <see cref="FieldSet{FieldDefinitionJson, OptionDefinitionJson}"/> that describes a legal object type. <see cref="GetFieldList"/> returns all fields associated with the record without the need to traverse <see cref="Fields"/>.
/// </summary>
/// <typeparam name="TFieldSet">The type of <see cref="FieldSet{TField, TOption}"/> used to describe the legal fields for this <see cref="Record">object type</see>.</typeparam>
public record ResolvedObjectDefinition<TFieldSet> : ResolvedObjectDefinition
	where TFieldSet : FieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
	/// <summary>
	/// <inheritdoc cref="ResolvedObjectDefinition"/>
	/// </summary>
	/// <remarks>
	/// This constructor is used for deserialization.
	/// </remarks>
	public ResolvedObjectDefinition() { }

	/// <summary>
	/// The <typeparamref name="TFieldSet"/> that describes the legal fields associated with this <see cref="Record">object type</see>.
	/// </summary>
	public required TFieldSet Fields { get; init; }
	
	/// <summary>
	/// GetFieldList drops the null entries that Fields.ToList can return, so its count can be lower
	/// than the number of field members. For example, if two of the ten base fields are null, it
	/// returns eight. The method builds a new list on each call, so changes made to the result do
	/// not affect this record.
	/// </summary>
	public override List<FieldDefinitionJson> GetFieldList() => Fields.ToList().WhereIsNotNull().ToList();

#region Debugging and Printing Members
	/// <summary>
	/// Builds a string based on this <see cref="ResolvedObjectDefinition{TFieldSet}"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// The generic record prints the same non-generic name as its base. Text from the two kinds
		// cannot be told apart by the type name alone.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(ResolvedObjectDefinition));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="ResolvedObjectDefinition{TFieldSet}"/>'s <see cref="ResolvedObjectDefinition.Name">Name</see> and <see cref="Fields"/> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="ResolvedObjectDefinition{TFieldSet}"/>'s member and object data.</param>
	/// <returns><c>true</c> if this <see cref="ResolvedObjectDefinition{TFieldSet}"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Fields is printed after the Name written by the base, and a separator is placed between
		// them.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Fields));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		// The nested field set writes its own full text here, including its type name and braces.
		_ = builder.Append(Fields);
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Gets a hash code for this <see cref="ResolvedObjectDefinition{TFieldSet}"/> based on the <see cref="Fields"/>, <see cref="ResolvedObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items it contains.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		(base.GetHashCode() * -1521134295) + EqualityComparer<TFieldSet>.Default.GetHashCode(Fields);
	/// <summary>
	/// Determines if the <see cref="Fields"/>, <see cref="ResolvedObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items of this <see cref="ResolvedObjectDefinition{TFieldSet}"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="ResolvedObjectDefinition{TFieldSet}"/> to compare to.</param>
	/// <returns><c>true</c> if the <see cref="Fields"/>, <see cref="ResolvedObjectDefinition.Name"/>, and <see cref="ILongDataRecord.Id"/> items are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(ResolvedObjectDefinition<TFieldSet>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<TFieldSet>.Default.Equals(Fields, other.Fields));

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected ResolvedObjectDefinition(ResolvedObjectDefinition<TFieldSet> original)
		: base(original) => Fields = original.Fields;
#endregion
}

/// <summary>
/// Each name is read from a static ObjectDefinition on its type when this class is first used, so
/// an error in any one of those definitions surfaces here, the first time any of these names is
/// touched. Some property names do not match their sources: PracticeAreas reads the practice-area
/// category definition, and MatterParticipatingContacts reads the participating-contact definition.
/// </summary>
public static partial class ProtectedObjectDefinitionNames
{
	/// <summary>
	/// The values come from the definitions rather than being written out here, so renaming a
	/// definition changes the protected name with it.
	/// </summary>
	public static string Activities { get; } = Activity.ActivityObjectDefinition.Name;
	public static string Addresses { get; } = Address.AddressObjectDefinition.Name;
	public static string BillingEntries { get; } = BillingEntry.BillingEntryObjectDefinition.Name;
	public static string Bills { get; } = Bill.BillObjectDefinition.Name;
	public static string BillingCodes { get; } = BillingCode.BillingCodeObjectDefinition.Name;
	public static string Calls { get; } = Call.CallObjectDefinition.Name;
	public static string Contacts { get; } = Contact.ContactObjectDefinition.Name;
	public static string Credits { get; } = Credit.CreditObjectDefinition.Name;
	public static string CreditDistributions { get; } = CreditDistribution.CreditDistributionObjectDefinition.Name;
	public static string DocumentCodes { get; } = DocumentCode.DocumentCodeObjectDefinition.Name;
	public static string Documents { get; } = Document.DocumentObjectDefinition.Name;
	public static string Emails { get; } = Email.EmailObjectDefinition.Name;
	public static string Matters { get; } = Matter.MatterObjectDefinition.Name;
	public static string Notes { get; } = Note.NoteObjectDefinition.Name;
	public static string Payments { get; } = Payment.PaymentObjectDefinition.Name;
	public static string PaymentDistributions { get; } = PaymentDistribution.PaymentDistributionObjectDefinition.Name;
	public static string PracticeAreas { get; } = PracticeAreaCategory.PracticeAreaCategoryObjectDefinition.Name;
	public static string MatterParticipatingContacts { get; } = ParticipatingContact.ParticipatingContactObjectDefinition.Name;
	public static string Users { get; } = User.UserObjectDefinition.Name;
	public static string UserCategories { get; } = UserCategory.UserCategoryObjectDefinition.Name;
}

/// <summary>
/// These are fixed table numbers and are not read from any definition, so they will not follow
/// changes on the system side. The names do not line up with ProtectedObjectDefinitionNames:
/// addresses are split into postal, email and phone, and some entries exist in only one of the two
/// classes.
/// </summary>
public static class ProtectedObjectDefinitionTables
{
	/// <summary>
	/// Ids cover two ranges, some small and some above one thousand. Each value must be unique,
	/// because a duplicate would make two object types map to the same table during migration.
	/// </summary>
	public static long Activities { get; } = 2;
	public static long PostalAddresses { get; } = 53;
	public static long EmailAddresses { get; } = 7;
	public static long PhoneNumbers { get; } = 58;
	public static long Bills { get; } = 30;
	public static long Contacts { get; } = 3;
	public static long Matters { get; } = 1001;
	public static long Folders { get; } = 1016;
	public static long Documents { get; } = 17;
	public static long DocumentCategories { get; } = 1014;
	public static long RelatedParties { get; } = 1039;
	public static long RelatedPartyRoles { get; } = 1056;
	public static long Users { get; } = 1;
	public static long Notes { get; } = 14;
}
