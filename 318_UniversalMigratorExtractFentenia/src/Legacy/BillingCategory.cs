global using static UniversalMigrator.Extract.Fentenia.LegacyLexicon;
using System;
using System.Buffers;
using System.Containers;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>Represents a billing category used to group and classify billable time entries.</summary>
internal record BillingCategory : LegacyRecord<long>, IEquatable<BillingCategory>
{
	/// <summary>Indicates whether this is a separator entry (not an actual category).</summary>
	public required bool IsSeparator { get; init; }
	/// <summary>Indicates whether this category is billable.</summary>
	public required bool IsBillable { get; init; }
	/// <summary>The display order for sorting categories.</summary>
	public required long DisplayOrder { get; init; }
	/// <summary>Timestamp when the category was created (UTC).</summary>
	public required DateTime? Created_At_Utc { get; init; }
	/// <summary>Timestamp when the category was last updated (UTC).</summary>
	public required DateTime? Updated_At_Utc { get; init; }

	/// <summary>
	/// No category fields are added beyond the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// IsSeparator is read through its own helper rather than TryParseBool, so separator rows are
	/// flagged but still returned and must be filtered by callers.
	/// </summary>
	private static BillingCategory Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(aPRIMARYKEYFIELD_ID),
			IsSeparator = Context.IsSeparator(aCATEGORY_ISSEPERATOR_YESNO),
			IsBillable = Context.TryParseBool(aCATEGORY_ISBILLABLE_YESNO),
			DisplayOrder = Context.Position(aCATEGORY_DISPLAY),
			Created_At_Utc = Context.Created_At_Utc(aCATEGORY_DATE_ENTERED),
			Updated_At_Utc = Context.Updated_At_Utc(aCATEGORY_DATE_UPDATED)
		};

	/// <summary>Retrieves a collection of <see cref="BillingCategory"/> from the data-source.</summary>
	public static IAsyncEnumerable<BillingCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// Select text plus the category CTE; the lexicon reader sends only the CTE, so the CTE
		// must stand alone as a complete query.
		var Query = aCATEGORY_SELECT + aCATEGORY_SELECT_CTE;
		return __CustomParser.ListAsync<BillingCategory>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
