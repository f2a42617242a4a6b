/*
 * Lists Prevail item types from the PREVAIL.ITEMTYPE query through LegacyParser.ListAsync. Parser
 * reads each row's type text, subject and description. ItemTypeTypes.Parse maps the type text onto
 * the ItemTypeType enum.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal static class ItemTypeTypes
{
	/// <summary>
	/// Input is upper-cased with the invariant culture before matching. A null input yields null
	/// through ?., so it falls to the discard arm like any unmatched text and returns
	/// ItemTypeType.Unknown instead of throwing.
	/// </summary>
	public static ItemTypeType Parse(string Input)
		=> Input?.ToUpperInvariant() switch
		{
			PREVAIL_ITEMTYPE.EXPENSE_ACTIVITYTEMPLATE => ItemTypeType.ExpenseActivityTemplate,
			PREVAIL_ITEMTYPE.FEE_ACTIVITYTEMPLATE => ItemTypeType.FeeActivityTemplate,
			PREVAIL_ITEMTYPE.TIME_ACTIVITYTEMPLATE => ItemTypeType.TimeActivityTemplate,
			PREVAIL_ITEMTYPE.SUBJECT => ItemTypeType.Subject,
			PREVAIL_ITEMTYPE.MATTERSTAGE => ItemTypeType.MatterStage,
			_ => ItemTypeType.Unknown
		};
}

internal record ItemType : LegacyRecord, IEquatable<ItemType>
{
	public required ItemTypeType Type { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }

	/// <summary>
	/// Extends the base debugger display with the type and both text fields, so an entry shows its
	/// kind, subject and description together.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add([Subject, Description]);

	/// <summary>
	/// Raw type text never reaches the record. Only the mapped enum is kept, so unrecognised types
	/// become Unknown here.
	/// </summary>
	private static ItemType Parser(DataReaderParserContext Context)
		=> new()
		{
			Type = ItemTypeTypes.Parse(Context.TryParseString(PREVAIL.ITEMTYPE.TYPE)),
			Subject = Context.TryParseString(PREVAIL.ITEMTYPE.SUBJECT),
			Description = Context.TryParseString(PREVAIL.ITEMTYPE.DESCRIPTION)
		};

	public static IAsyncEnumerable<ItemType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var q = PREVAIL.ITEMTYPE;
		return LegacyParser.ListAsync<ItemType>(ConnectionString, ConnectionType, Parser, q, Token);
	}
}
