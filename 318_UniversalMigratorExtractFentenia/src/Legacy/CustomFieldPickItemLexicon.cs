/*
 * Reads lexicon text linked to picklist items. ListAsync runs the association query for picklist
 * items through __CustomParser with Parser, which maps each row to one record.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldPickItemLexicon
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Id and LexiconId both come from the same CommonNames.Id column, so the two always hold the
	/// same value. ForItemId links the row back to a picklist item.
	/// </summary>
	private static CustomFieldPickItemLexicon Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(CommonNames.Id),
		ForItemId = Context.TryParseLong(LexiconAssociationsLexicon.ForItemId),
		LexiconId = Context.Id(CommonNames.Id),
		Subject = Context.Label(LexiconsLexicon.Subject),
		Created_At_Utc = Context.Created_At_Utc(CommonNames.Created_At_Utc),
		Updated_At_Utc = Context.Updated_At_Utc(CommonNames.Updated_At_Utc)
	};

	public static IAsyncEnumerable<CustomFieldPickItemLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = LexiconAssociationsLexicon.ForCustomFieldPickItemSql;
		return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("CustomFieldPickItemLexicon");
		stringBuilder.Append(" { ");
		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base PrintMembers writes the inherited members first. A comma is added only when the
		// base reports that it wrote something.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Created_At_Utc = ");
		builder.Append(Created_At_Utc.ToString());
		builder.Append(", Updated_At_Utc = ");
		builder.Append(Updated_At_Utc.ToString());
		return true;
	}
}
