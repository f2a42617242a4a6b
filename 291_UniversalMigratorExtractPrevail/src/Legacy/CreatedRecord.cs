/*
 * Extends the string-keyed LegacyRecord with a creation timestamp and an author, and every
 * initializer must set both. ToString and PrintMembers write the base members, then a comma, then
 * these two. EditableRecord and CalendarEntry chain onto this in the same way.
 */
using System;
using UniversalMigrator.Common;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record CreatedRecord: LegacyRecord<String>
{
	public required DateTimeOffset Created_At { get; init; }
	public required String Created_By { get; init; }

	public override String ToString()
	{
		var stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append(GetType().Name);
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	protected override Boolean PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Created_At = ");
		builder.Append(Created_At);
		builder.Append(", Created_By = ");
		builder.Append(Created_By);

		return true;
	}
}
