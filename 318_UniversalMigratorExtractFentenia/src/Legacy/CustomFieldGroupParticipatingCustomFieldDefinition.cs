/*
 * Adds reading and display to the group-to-definition link record. ListAsync hands the table's
 * SELECT and Parser to __CustomParser, and Parser builds one record from each row. ToString and
 * PrintMembers write the record in the usual form Name { A = 1, ... }.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldGroupParticipatingCustomFieldDefinition
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Extends the base debugger display with the IsRequired status, so the flag shows beside
		// whatever the base type prints.
		return base.GetDebuggerDisplayBuilder(Builder).Status.IsRequired(IsRequired);
	}

	/// <summary>
	/// Every required property must be set in this initializer or the record will not compile. The
	/// timestamps are read under CommonNames column names, not under the lexicon's own constants.
	/// </summary>
	private static CustomFieldGroupParticipatingCustomFieldDefinition Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(CommonNames.Id),
		CustomFieldGroupId = Context.TryParseLong(CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldGroupId),
		CustomFieldDefinitionId = Context.TryParseLong(CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldDefinitionId),
		IsRequired = Context.TryParseBool(CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.IsRequired),
		Created_At_Utc = Context.Created_At_Utc(CommonNames.Created_At_Utc),
		Updated_At_Utc = Context.Updated_At_Utc(CommonNames.Updated_At_Utc)
	};

	public static IAsyncEnumerable<CustomFieldGroupParticipatingCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.ListSql;
		return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("CustomFieldGroupParticipatingCustomFieldDefinition");
		stringBuilder.Append(" { ");
		// PrintMembers here always returns true, so the space before the closing brace is always
		// written.
		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("CustomFieldGroupId = ");
		builder.Append(CustomFieldGroupId.ToString());
		builder.Append(", CustomFieldDefinitionId = ");
		builder.Append(CustomFieldDefinitionId.ToString());
		builder.Append(", IsRequired = ");
		builder.Append(IsRequired.ToString());
		builder.Append(", Created_At_Utc = ");
		builder.Append(Created_At_Utc.ToString());
		builder.Append(", Updated_At_Utc = ");
		builder.Append(Updated_At_Utc.ToString());
		return true;
	}
}
