/*
 * Adds reading and display to the custom field value record. ListAsync runs the values query
 * through __CustomParser with Parser, mapping each row to one record. ToString prints the record
 * in the usual record form.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldValue
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Both text columns are passed to the debugger data as one two-item sequence, null entries
		// included.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>)new string[] { Value, MemoValue });
	}

	/// <summary>
	/// Both text columns are read with TryParseString and a true flag. The definition id uses the
	/// shared column name from the group link lexicon.
	/// </summary>
	private static CustomFieldValue Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(CommonNames.Id),
		CustomObjectInstanceId = Context.TryParseLong(CustomFieldValueColumnsLexicon.CustomObjectInstanceId),
		CustomFieldDefinitionId = Context.TryParseLong(CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldDefinitionId),
		Value = Context.TryParseString(CustomFieldValueColumnsLexicon.Value, true),
		MemoValue = Context.TryParseString(CustomFieldValueColumnsLexicon.MemoValue, true),
		Created_At_Utc = Context.Created_At_Utc(CommonNames.Created_At_Utc),
		Updated_At_Utc = Context.Updated_At_Utc(CommonNames.Updated_At_Utc)
	};

	public static IAsyncEnumerable<CustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = CustomFieldValueColumnsLexicon.ListSql;
		return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("CustomFieldValue");
		stringBuilder.Append(" { ");
		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("CustomObjectInstanceId = ");
		builder.Append(CustomObjectInstanceId.ToString());
		builder.Append(", CustomFieldDefinitionId = ");
		builder.Append(CustomFieldDefinitionId.ToString());
		builder.Append(", Value = ");
		// Value and MemoValue are appended directly as strings. A null appends nothing, so a null
		// value prints as an empty slot after the equals sign.
		builder.Append(Value);
		builder.Append(", MemoValue = ");
		builder.Append(MemoValue);
		builder.Append(", Created_At_Utc = ");
		builder.Append(Created_At_Utc.ToString());
		builder.Append(", Updated_At_Utc = ");
		builder.Append(Updated_At_Utc.ToString());
		return true;
	}
}
