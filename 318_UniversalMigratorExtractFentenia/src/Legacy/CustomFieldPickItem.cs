/*
 * Adds reading and display to the picklist item record. ListAsync passes the lexicon's joined
 * query and Parser to __CustomParser, so each returned row becomes one item. ToString prints the
 * item in the usual record form.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldPickItem
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// The foreign key is read from the shared definition-id column name. DisplayOrder and
	/// IsSeparator go through dedicated context readers instead of the generic TryParse calls.
	/// </summary>
	private static CustomFieldPickItem Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(CommonNames.Id),
		CustomFieldId = Context.TryParseLong(CustomFieldPickItemColumnsLexicon.CustomFieldId),
		DisplayOrder = Context.Position(CustomFieldPickItemColumnsLexicon.DisplayOrder),
		IsSeparator = Context.IsSeparator(CustomFieldPickItemColumnsLexicon.IsSeparator),
		Created_At_Utc = Context.Created_At_Utc(CommonNames.Created_At_Utc),
		Updated_At_Utc = Context.Updated_At_Utc(CommonNames.Updated_At_Utc)
	};

	public static IAsyncEnumerable<CustomFieldPickItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// ListSql is a property, so each call builds the query text anew.
		var sql = CustomFieldPickItemColumnsLexicon.ListSql;
		return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("CustomFieldPickItem");
		stringBuilder.Append(" { ");
		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A true result from the base means it already wrote members, so a comma separates them
		// from the members added here.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("CustomFieldId = ");
		builder.Append(CustomFieldId.ToString());
		builder.Append(", DisplayOrder = ");
		builder.Append(DisplayOrder.ToString());
		builder.Append(", IsSeparator = ");
		builder.Append(IsSeparator.ToString());
		builder.Append(", Created_At_Utc = ");
		builder.Append(Created_At_Utc.ToString());
		builder.Append(", Updated_At_Utc = ");
		builder.Append(Updated_At_Utc.ToString());
		return true;
	}
}
