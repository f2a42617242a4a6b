/*
 * Area view over a HiddenAreaSchema that exposes no columns. GetColumns always returns an empty
 * array, and text, hash and equality add nothing to the AreaView base.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record HiddenAreaView : AreaView<HiddenAreaSchema>,
	IEquatable<HiddenAreaView>
{
	public override IEnumerable<CustomColumnView> GetColumns() => Array.Empty<CustomColumnView>();

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(HiddenAreaView));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	/// <summary>
	/// Adds no members, so the text shows only what the base prints and returns whatever the base
	/// returns.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	public override int GetHashCode() => base.GetHashCode();

	/// <summary>
	/// Equal exactly when the base parts are equal, since this record holds no state of its own.
	/// </summary>
	public virtual bool Equals(HiddenAreaView? other) => ReferenceEquals(this, other) || base.Equals(other);

	[SetsRequiredMembers]
	protected HiddenAreaView(HiddenAreaView original) : base(original)
	{
	}

	public HiddenAreaView()
	{
	}
}
