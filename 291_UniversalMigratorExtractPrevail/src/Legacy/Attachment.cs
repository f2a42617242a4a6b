/*
 * Holds one attachment row: its id, the id of the record it belongs to, its file name, an archived
 * flag and an email flag. The caller supplies the parent column and the email test, and Parser
 * fills the record from a reader context. ToString and PrintMembers print the base members before
 * these four.
 */
using System;
using System.Text;
using UniversalMigrator.Common;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record Attachment: LegacyRecord<String>
{
	public required String ParentId { get; init; }
	public required String FileName { get; init; }
	public required Boolean IsArchived { get; init; }
	public required Boolean IsEmail { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName).Status.IsArchived(IsArchived);
	}

	/// <summary>
	/// ParentId here is the name of the column to read the parent id from, not the id itself. When
	/// IsEmail is null, the flag is false for every row.
	/// </summary>
	protected static Attachment Parser(DataReaderParserContext Context, String ParentId, Func<DataReaderParserContext, Boolean> IsEmail = null)
	{
		return new Attachment
		{
			Id = Context.TryParseId(Ids.P_Id),
			ParentId = Context.TryParseString(ParentId),
			FileName = Context.TryParseString(Ids.M_Search_Title),
			IsArchived = Context.TryParseBool(Ids.M_IsArchived),
			IsEmail = (IsEmail ?? (_ => false)).Invoke(Context)
		};
	}

	public override String ToString()
	{
		var stringBuilder = new StringBuilder();
		stringBuilder.Append(GetType().Name);
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// The comma is added only when the base printed something, so the member list never starts
		// with a separator.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("ParentId = ");
		builder.Append(ParentId);
		builder.Append(", FileName = ");
		builder.Append(FileName);
		builder.Append(", IsArchived = ");
		builder.Append(IsArchived);
		builder.Append(", IsEmail = ");
		builder.Append(IsEmail);

		return true;
	}
}
