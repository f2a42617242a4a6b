/*
 * Declares a record on JsonRecord that adds no properties of its own. Its printing, hashing and
 * equality all come from the base; the only added check is that Equals still requires the other
 * side to be this record type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataCompanyInfo : JsonRecord
{
	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// No members are added here, so the padding space depends wholly on the base; with nothing
		// printed the text is "<type> {}".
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
	public virtual bool Equals(ContactJsonMetaDataCompanyInfo? other) => ((object)this == other) || (base.Equals(other));
}
