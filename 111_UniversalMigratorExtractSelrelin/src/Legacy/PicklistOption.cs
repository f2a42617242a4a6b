using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record PicklistOption : LegacyRecord<string>, IEquatable<PicklistOption>
{
	public required string PicklistId { get; init; }
	public required string Subject { get; init; }
	public required long Sort { get; init; }

	#region Parser.
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger view shows the label as data and the sort weight as a postfix.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.Add(Sort);
	}

	private static PicklistOption
		ParserBase(DataReaderParserContext
			Context, string PicklistId)
	{
		// The option value is the Id; the picklist it belongs to comes from the caller, not from
		// the row.
		var Id = Context.TryParseString("value");
		return new()
		{
			Id = Id,
			PicklistId = PicklistId,
			Subject = Context.TryParseString("translated_label"),
			Sort = Context.TryParseLong("weight")
		};
	}

	public static IAsyncEnumerable<PicklistOption> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, string PicklistId, CancellationToken Token = default)
	{
		// Single quotes are doubled because the id is spliced into a string literal; a null id
		// yields empty literals and the lambda below still receives null.
		var EscapedId = PicklistId?.Replace("'", "''");
		// The id must match the full name or its core after stripping a numeric prefix or suffix,
		// the same forms Picklist produces. The inner join keeps only values of that definition,
		// and the flag join drops values flagged hidden while keeping those with no flag at all.
		var SQL =
			/*strlit:start*/ "SELECT pv.value AS value,pv.weight AS weight,f.name AS flags,pv.translated_label AS translated_label"
			               + " FROM picklist_definition AS pd"
			               + " JOIN picklist_value AS pv ON pd.value=pv.value AND (pd.picklist_name='"
			               + EscapedId +
			               "' OR (pd.picklist_name~'^[0-9]+_(.+)' AND substring(pd.picklist_name from '^[0-9]+_(.+)')='" +
			               EscapedId + "') OR (pd.picklist_name~'_(.+)_[0-9]+$' AND " +
			               "substring(pd.picklist_name from '^.+?_(.+?)_[0-9]+$')='" + EscapedId + "'))"
			               + " LEFT JOIN picklist_flags AS f ON pv.value=f.value AND f.name='hidden'"
			               + " WHERE f.name IS NULL" /*strlit:end*/;
		// The lambda captures PicklistId so every parsed option carries the id it was requested
		// with.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType,
			Context => ParserBase(Context, PicklistId), SQL, Token);
	}
	#endregion Parser.

	#region Printing.
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(/*strlit:start*/ nameof(PicklistOption)/*strlit:end*/);
		Builder.Append(' ');
		Builder.Append('{');
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "PicklistId = " /*strlit:end*/);
		builder.Append(PicklistId);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Subject = " /*strlit:end*/);
		builder.Append(Subject);
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "Sort = " /*strlit:end*/);
		builder.Append(Sort.ToString());
		return true;
	}
	#endregion Printing.
}
