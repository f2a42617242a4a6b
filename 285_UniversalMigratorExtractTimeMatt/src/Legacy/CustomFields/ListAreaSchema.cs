/*
 * Describes an area that exposes no columns. GetColumns is always empty, and ToView builds a
 * ListAreaView holding only the definition looked up by PropertyId and this schema.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record ListAreaSchema : AreaSchema
{
	public override IEnumerable<CustomColumnSchema?> GetColumns() => Array.Empty<CustomColumnSchema?>();
	public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
		=> new ListAreaView()
		{
			Definition = Properties.TryGetValue(PropertyId),
			Schema = this
		};
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(ListAreaSchema));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Adds no members of its own, so the printed form is exactly the base record's members.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
}
