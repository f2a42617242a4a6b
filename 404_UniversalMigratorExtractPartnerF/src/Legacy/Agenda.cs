/*
 * Loads agenda rows from the legacy Agenda table as records keyed by a long Id, each tied to a
 * contact and optionally to a matter. ListAsync passes the SQL and Parser to LegacyParser, which
 * returns the agendas as an async sequence in Id order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record Agenda:LegacyRecord<long>
{
	public required string ContactId { get; init; }
	public required long? MatterNumber { get; init; }
	public required bool IsDefaultAgenda { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(ContactId,nameof(ContactId))
			.Postfix.AddExpression(MatterNumber,nameof(MatterNumber));

	/// <summary>
	/// Column names come from nameof, so each property name must match a column selected in
	/// ListAsync; renaming a property would change the name being looked up.
	/// </summary>
	private static Agenda Parser(DataReaderParserContext Context)
		=> new()
		{
			Id=Context.TryParseLong(nameof(Id)),
			ContactId=Context.CodeString(nameof(ContactId)),
			MatterNumber=Context.TryParseLong(nameof(MatterNumber)).DefaultIsNull(),
			IsDefaultAgenda=Context.TryParseBool(nameof(IsDefaultAgenda)),
		};

	public static IAsyncEnumerable<Agenda> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,CancellationToken Token=new())
		=> LegacyParser.ListAsync(ConnectionString,ConnectionType,Parser,"""
		SELECT Id,ContactId,MatterNumber,IsDefaultAgenda
		FROM Agenda
		ORDER BY Id
		""",Token);
}
