/*
 * Defines an empty record over JsonRecord. Hashing, equality and member printing are all inherited
 * unchanged, and ToString only wraps the base output in the usual "<type> { ... }" frame.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataCurrentEmployment : JsonRecord
{
	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// This record adds no members, so the output is "<type> {}" unless JsonRecord's
		// PrintMembers writes something and returns true.
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

		/// <inheritdoc />
		public override int GetHashCode() => base.GetHashCode();

	/// <inheritdoc />
	public virtual bool Equals(ContactJsonMetaDataCurrentEmployment? other) => ((object)this == other) || (base.Equals(other));
}
