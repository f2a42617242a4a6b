using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// A <see cref="FieldSet{TField, TOption}"/> containing all fields and options associated with an object.
/// </summary>
/// <typeparam name="TField">The type of field used to populate the record. Typically a <see cref="DefaultFieldDefinition"/>, <see cref="FieldDefinitionJson"/>, or a subclass.</typeparam>
/// <typeparam name="TOption">The type of option used to populate the record in enum-like fields. Typically a <see cref="DefaultOptionDefinition"/>, <see cref="OptionDefinitionJson"/>, or subclass.</typeparam>
/// <remarks>
/// Records mimic argument lists. They are not intended to be used for manipulation or storage.
/// </remarks>
public record ActivityCategoryFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
	/// <summary>
	/// <inheritdoc cref="ActivityCategoryFieldSet{TField, TOption}"/>
	/// </summary>
	public ActivityCategoryFieldSet() { }

	/// <inheritdoc cref="ExpenseTypeFieldName"/>
	public required TField ExpenseType { get; init; }
	/// <inheritdoc cref="DescriptionFieldName"/>
	public required TField Description { get; init; }
	/// <inheritdoc cref="RateFieldName"/>
	public required TField Rate { get; init; }
	/// <inheritdoc cref="TaxableFieldName"/>
	public required TField Taxable { get; init; }

	/// <inheritdoc cref="ExpenseTypeDefinitionJson.HardCost"/>
	public required TOption ExpenseType_HardCost { get; init; }
	/// <inheritdoc cref="ExpenseTypeDefinitionJson.SoftCost"/>
	public required TOption ExpenseType_SoftCost { get; init; }
	/// <inheritdoc cref="ActivityTypeDefinitionJson.Time"/>
	public required TOption Type_Time { get; init; }
	/// <inheritdoc cref="ActivityTypeDefinitionJson.Expense"/>
	public required TOption Type_Expense { get; init; }

	/// <summary>
	/// Only the four field members are added, and the four option members are left out, so the list
	/// holds only TField values. Base fields come first, then ExpenseType, Description, Rate and
	/// Taxable, giving fourteen entries.
	/// </summary>
	public override List<TField> ToList()
	{
		// Copying base.ToList into a new list keeps the base result separate, so adding to it here
		// does not change a list the base might reuse.
		List<TField> output = [.. base.ToList()];
		output.Add(ExpenseType);
		output.Add(Description);
		output.Add(Rate);
		output.Add(Taxable);
		return output;
	}

#region Debugging and Printing Members
	/// <summary>
	/// Builds a string based on this <see cref="ActivityCategoryFieldSet{TField, TOption}"/>'s name and the members that have been appended to a <see cref="DisplayBuilder"/>.
	/// </summary>
	/// <returns>The <see cref="String"/> that was built, either through the default implementation or by a <see cref="DisplayBuilder"/>-provided override.</returns>
	public override string ToString()
	{
		// nameof gives only "ActivityCategoryFieldSet", without the type arguments, so records
		// closed over different TField or TOption types print the same name.
		StringBuilder stringBuilder = new();
		_ = stringBuilder.Append(nameof(ActivityCategoryFieldSet<TField, TOption>));
		_ = stringBuilder.Append(DisplayBuilder.TypeNameOpener);
		if (PrintMembers(stringBuilder))
			_ = stringBuilder.Append(' ');
		_ = stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Provides key/value data about this <see cref="ActivityCategoryFieldSet{TField, TOption}"/>'s <see cref="ExpenseType"/>, <see cref="Description"/>, <see cref="Rate"/>, and <see cref="Taxable"/> fields and <see cref="ExpenseType_HardCost"/>, <see cref="ExpenseType_SoftCost"/>, <see cref="Type_Time"/>, and <see cref="Type_Expense"/> options to the provided <see cref="DisplayBuilder"/> for use in debugger string representations.
	/// </summary>
	/// <param name="builder">The <see cref="DisplayBuilder"/> that may be appended to with this <see cref="ActivityCategoryFieldSet{TField, TOption}"/> member and object data.</param>
	/// <returns><c>true</c> if this <see cref="ActivityCategoryFieldSet{TField, TOption}"/> record's own members and data were appended to <paramref name="builder"/>; otherwise, <c>false</c>.</returns>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The ten base fields print first, then the four fields, then the four options, so the
		// printed text includes the options even though ToList does not.
		if (base.PrintMembers(builder))
			_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(ExpenseType));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ExpenseType);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Description));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Description);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Rate));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Rate);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Taxable));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Taxable);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		// The options are included in the debug text, in Equals and in GetHashCode. Two sets that
		// differ only in an option are therefore unequal even though their ToList results match.
		_ = builder.Append(nameof(ExpenseType_HardCost));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ExpenseType_HardCost);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(ExpenseType_SoftCost));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(ExpenseType_SoftCost);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Type_Time));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Type_Time);
		_ = builder.Append(DisplayBuilder.MemberSeparator);
		_ = builder.Append(nameof(Type_Expense));
		_ = builder.Append(DisplayBuilder.ValueAssignment);
		_ = builder.Append(Type_Expense);
		// This always returns true, because this record always writes its eight members.
		return true;
	}
#endregion

#region Equality and Hashing
	/// <summary>
	/// Gets a hash code for this <see cref="ActivityCategoryFieldSet{TField, TOption}"/> based on all members it contains.
	/// </summary>
	/// <returns>A <see cref="HashCode"/> representing this data type locally unique hash.</returns>
	public override int GetHashCode() =>
		((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(ExpenseType)) * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(Description)) * -1521134295) + EqualityComparer<TField>.Default.GetHashCode(Rate)) * -1521134295 + EqualityComparer<TField>.Default.GetHashCode(Taxable)) * -1521134295 + EqualityComparer<TOption>.Default.GetHashCode(ExpenseType_HardCost)) * -1521134295 + EqualityComparer<TOption>.Default.GetHashCode(ExpenseType_SoftCost)) * -1521134295 + EqualityComparer<TOption>.Default.GetHashCode(Type_Time)) * -1521134295 + EqualityComparer<TOption>.Default.GetHashCode(Type_Expense);
	/// <summary>
	/// Determines if all fields and options that make up this <see cref="ActivityCategoryFieldSet{TField, TOption}"/> are exclusively equal to those of another.
	/// </summary>
	/// <param name="other">The <see cref="ActivityCategoryFieldSet{TField, TOption}"/> to compare to.</param>
	/// <returns><c>true</c> if all fields and options are equal; otherwise, <c>false</c>.</returns>
	public virtual bool Equals(ActivityCategoryFieldSet<TField, TOption>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<TField>.Default.Equals(ExpenseType, other.ExpenseType) && EqualityComparer<TField>.Default.Equals(Description, other.Description) && EqualityComparer<TField>.Default.Equals(Rate, other.Rate) && EqualityComparer<TField>.Default.Equals(Taxable, other.Taxable) && EqualityComparer<TOption>.Default.Equals(ExpenseType_HardCost, other.ExpenseType_HardCost) && EqualityComparer<TOption>.Default.Equals(ExpenseType_SoftCost, other.ExpenseType_SoftCost) && EqualityComparer<TOption>.Default.Equals(Type_Time, other.Type_Time) && EqualityComparer<TOption>.Default.Equals(Type_Expense, other.Type_Expense));

	/// <inheritdoc/>
	[SetsRequiredMembers]
	protected ActivityCategoryFieldSet(ActivityCategoryFieldSet<TField, TOption> original)
		: base(original)
	{
		// All eight members must be copied because of SetsRequiredMembers. A missed option would
		// leave it at its default in a with-expression copy, and no compiler warning would flag
		// it.
		ExpenseType = original.ExpenseType;
		Description = original.Description;
		Rate = original.Rate;
		Taxable = original.Taxable;
		ExpenseType_HardCost = original.ExpenseType_HardCost;
		ExpenseType_SoftCost = original.ExpenseType_SoftCost;
		Type_Time = original.Type_Time;
		Type_Expense = original.Type_Expense;
	}
#endregion
}
