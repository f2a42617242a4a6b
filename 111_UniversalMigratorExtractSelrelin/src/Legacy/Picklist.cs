/*
 * Lists the distinct picklist names in the legacy database, each reduced to a lowercase core name
 * that becomes the record Id, through one query streamed by LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record Picklist : LegacyRecord<string>, IEquatable<Picklist>
{
	#region Parser.
	/// <summary>
	/// Lowercasing here keeps Ids in the same lowercase form as the PicklistIds constants.
	/// </summary>
	private static Picklist Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseString("name").ToLowerInvariant()
		};
	}

	public static IAsyncEnumerable<Picklist> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The numeric-prefix branch is tested first. For example, 12_gender gives gender and
		// a_gender_2 gives gender, but 3_x_gender_2 gives x_gender_2 because the prefix branch
		// wins. Names matching neither pattern pass through unchanged.
		var SQL = /*strlit:start*/
			"SELECT DISTINCT " +
			"CASE" +
			" WHEN picklist_name ~ '^[0-9]+_(.+)' THEN" +
			" substring(picklist_name from '^[0-9]+_(.+)')" +
			" WHEN picklist_name ~ '_(.+)_[0-9]+$' THEN" +
			" substring(picklist_name from '^.+?_(.+?)_[0-9]+$')" +
			" ELSE" +
			" picklist_name" +
			" END AS name" +
			" FROM picklist_definition ORDER BY name" /*strlit:end*/;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
	#endregion Parser.

	#region Printing.
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(/*strlit:start*/ nameof(Picklist)/*strlit:end*/);
		Builder.Append(' ');
		Builder.Append('{');
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}
	#endregion Printing.
}
