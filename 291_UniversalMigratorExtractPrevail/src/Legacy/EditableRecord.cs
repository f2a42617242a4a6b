/*
 * Adds the last-update time and author on top of CreatedRecord. Updated_At is nullable but
 * required, so each initializer must set it, possibly to null. The printing overrides append these
 * after the creation fields, and a null time prints as nothing.
 */
using System;
using UniversalMigrator.Common;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record EditableRecord: CreatedRecord
{
	public required DateTimeOffset? Updated_At { get; init; }
	public required String Updated_By { get; init; }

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

		builder.Append("Updated_At = ");
		builder.Append(Updated_At);
		builder.Append(", Updated_By = ");
		builder.Append(Updated_By);

		return true;
	}
}
