using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// A record containing a set of fields.
/// </summary>
/// <typeparam name="TField">The type of field used to populate the record. Typically a <see cref="DefaultFieldDefinition"/>, <see cref="FieldDefinitionJson"/>, or a subclass.</typeparam>
/// <typeparam name="TOption">The type of option used to populate the record in enum-like fields. Typically a <see cref="DefaultOptionDefinition"/>, <see cref="OptionDefinitionJson"/>, or subclass.</typeparam>
/// <remarks>
/// Records mimic argument lists. They are not intended to be used for manipulation or storage.
/// </remarks>
public abstract record FieldSet<TField, TOption> : DisplayRecord
{
	/// <summary>
	/// <inheritdoc cref="FieldSet{TField, TOption}"/>
	/// </summary>
	protected FieldSet() { }

	/// <inheritdoc cref="ActiveStatusFieldName"/>
	public required TField ActiveStatus { get; init; }
	/// <inheritdoc cref="ImportIdFieldName"/>
	public required TField ImportId { get; init; }
	/// <inheritdoc cref="OwnedByFieldName"/>
	public required TField Owned_By { get; init; }
	/// <inheritdoc cref="CreatedByFieldName"/>
	public required TField Created_By { get; init; }
	/// <inheritdoc cref="CreatedAtFieldName"/>
	public required TField Created_At { get; init; }
	/// <inheritdoc cref="UpdatedAtFieldName"/>
	public required TField Updated_At { get; init; }
	/// <inheritdoc cref="TypeFieldName"/>
	public required TField Type { get; init; }
	/// <inheritdoc cref="ClassFieldName"/>
	public required TField Class { get; init; }
	/// <inheritdoc cref="ReferenceCodeFieldName"/>
	public required TField ReferenceCode { get; init; }
	/// <inheritdoc cref="NameFieldName"/>
	public required TField Name { get; init; }

	/// <summary>
	/// Converts this <see cref="FieldSet{TField, TOption}"/> to a <see cref="List{T}"/> of <typeparamref name="TField"/>.
	/// </summary>
	/// <returns>A <see cref="List{T}"/> containing the fields within this <see cref="FieldSet{TField, TOption}"/>.</returns>
	/// <remarks>
	/// The order of fields within the list is not specified.
	/// </remarks>
	public virtual List<TField> ToList() => [ActiveStatus, ImportId, Owned_By, Created_By, Created_At, Updated_At, Type, Class, ReferenceCode, Name];

#region ToString and PrintMembers
	/// <summary>
	/// Builds a string based on this <see cref="FieldSet{TField, TOption}"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// The opening text always uses the name "FieldSet" without type arguments, because nameof
		// on a generic type gives only its bare name, so derived records that do not override
		// ToString print this name.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(FieldSet<TField, TOption>));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		// A space is added only when members were written, so an empty member list gives the type
		// name opener directly followed by the closing brace.
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="FieldSet{TField, TOption}"/>'s <see cref="ActiveStatus"/>, <see cref="ImportId"/>, <see cref="Owned_By"/>, <see cref="Created_By"/>, <see cref="Created_At"/>, <see cref="Updated_At"/>, <see cref="Type"/>, <see cref="Class"/>, <see cref="ReferenceCode"/>, and <see cref="Name"/> to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="FieldSet{TField, TOption}"/> member and object data.</param>
	/// <returns><c>true</c> if this <see cref="FieldSet{TField, TOption}"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base members come first and the separator is added only when the base wrote
		// something, so the output never starts with a separator.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		// Members are written in the same order as ToList builds them. Adding a field here without
		// also adding it to ToList, Equals, GetHashCode and the copy constructor would let these
		// drift apart.
		_ = builder.Append(nameof(ActiveStatus));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ActiveStatus);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(ImportId));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ImportId);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Owned_By));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Owned_By);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Created_By));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Created_By);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Created_At));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Created_At);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Updated_At));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Updated_At);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Type));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Type);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Class));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Class);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(ReferenceCode));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ReferenceCode);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Name));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Name);
		// This always returns true because ten members are always written, so callers always add
		// the trailing space before the closing brace.
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Determines if all fields and options that make up this <see cref="FieldSet{TField, TOption}"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="FieldSet{TField, TOption}"/> to compare to.</param>
	/// <returns><c>true</c> if all fields and options are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(FieldSet<TField, TOption>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<TField>.Default.Equals(ActiveStatus, other.ActiveStatus) && EqualityComparer<TField>.Default.Equals(ImportId, other.ImportId) && EqualityComparer<TField>.Default.Equals(Owned_By, other.Owned_By) && EqualityComparer<TField>.Default.Equals(Created_By, other.Created_By) && EqualityComparer<TField>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<TField>.Default.Equals(Updated_At, other.Updated_At) && EqualityComparer<TField>.Default.Equals(Type, other.Type) && EqualityComparer<TField>.Default.Equals(Class, other.Class) && EqualityComparer<TField>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<TField>.Default.Equals(Name, other.Name));
	/// <summary>
	/// Gets a hash code for this <see cref="FieldSet{TField, TOption}"/> based on all fields and options it contains.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(ActiveStatus)) * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(ImportId)) * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(Owned_By)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Created_By)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Updated_At)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Type)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Class)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Name);

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected FieldSet(FieldSet<TField, TOption> original)
		: base(original)
	{
		// Every required member must be assigned here because SetsRequiredMembers tells the
		// compiler this constructor sets them all. A field added to the record but not copied here
		// would stay at its default in a with-expression copy, and no warning would be given.
		ActiveStatus = original.ActiveStatus;
		ImportId = original.ImportId;
		Owned_By = original.Owned_By;
		Created_By = original.Created_By;
		Created_At = original.Created_At;
		Updated_At = original.Updated_At;
		Type = original.Type;
		Class = original.Class;
		ReferenceCode = original.ReferenceCode;
		Name = original.Name;
	}
#endregion
}
