/*
 * Holds the required schema of type TSchema for an area view, returns it from the overridden
 * GetSchema and adds it to the debugger display. Its text form, hash and equality each extend the
 * non-generic AreaView base. Derived views chain onto these members through base calls.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal abstract record AreaView<TSchema> : AreaView,
	IEquatable<AreaView<TSchema>>
	where TSchema : AreaSchema
{
	required public TSchema Schema { get; init; }

	public override TSchema GetSchema() => Schema;

	/// <summary>
	/// Puts the schema's PropertyId into the display id and its AreaNumber into the postfix, after
	/// what the base display already holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Schema.PropertyId).Postfix.AddExpression(Schema.AreaNumber);

	/// <summary>
	/// The name is written without type arguments, so the text starts with "AreaView". The derived
	/// views in these files override this with their own names.
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(AreaView));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(Schema));
		builder.Append(" = ");
		builder.Append(Schema);
		return true;
	}

	/// <summary>
	/// Folds the schema's hash into the base hash. Derived views repeat this multiply-and-add for
	/// each of their own members.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<TSchema>.Default.GetHashCode(this.Schema);

	public virtual bool Equals(AreaView<TSchema>? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<TSchema>.Default.Equals(this.Schema, other.Schema);

	/// <summary>
	/// Copy constructor used by `with` expressions. SetsRequiredMembers lets it count as setting
	/// the required Schema.
	/// </summary>
	[SetsRequiredMembers]
	protected AreaView(AreaView<TSchema> original) : base(original)
	{
		Schema = original.Schema;
	}

	protected AreaView()
	{
	}
}
