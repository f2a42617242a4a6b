/*
 * Reads billing-category translation entries into immutable BillingCategoryLexicon records.
 * ListAsync passes the CTE query and the private Parser to __CustomParser.ListAsync, and Parser
 * sets the LexiconBase properties from named columns.
 */
global using static UniversalMigrator.Extract.Fentenia.LegacyLexicon;
using System;
using System.Buffers;
using System.Containers;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>Represents a lexicon (translation) entry for a billing category.</summary>
internal record BillingCategoryLexicon : LexiconBase, IEquatable<BillingCategoryLexicon>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// ForItemId comes from the translation link column, and Subject is read through Label.
	/// </summary>
	private static BillingCategoryLexicon Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(aPRIMARYKEYFIELD_ID),
			LexiconId = Context.LexiconId(aTRANSLATION_LEXICON_KEY_ID),
			ForItemId = Context.TryParseLong(aTRANSLATION_LEXICON_LINK_ID),
			Subject = Context.Label(aCATEGORY_OPTIONS)
		};

	/// <summary>Retrieves a collection of <see cref="BillingCategoryLexicon"/> from the data-source.</summary>
	public static IAsyncEnumerable<BillingCategoryLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// Uses only the CTE constant, with no SELECT constant placed in front of it.
		var Query = aCATEGORY_SELECT_CTE;
		return __CustomParser.ListAsync<BillingCategoryLexicon>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
