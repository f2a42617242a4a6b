/*
 * Describes an area that contributes no columns. GetColumns is always empty, and ToView builds a
 * HiddenAreaView carrying only the looked-up definition and this schema.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record HiddenAreaSchema : AreaSchema
{
	public override IEnumerable<CustomColumnSchema?> GetColumns() => Array.Empty<CustomColumnSchema?>();
	public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
		=> new HiddenAreaView()
		{
			Definition = Properties.TryGetValue(PropertyId),
			Schema = this
		};
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(HiddenAreaSchema));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Adds no members of its own, so printing shows only what the base record prints.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
}
