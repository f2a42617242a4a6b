/*
 * Reads matter rows from the legacy billing database and turns each one into an immutable Matter
 * record. ListAsync passes a fixed SQL query and the private Parser to LegacyParser.ListAsync,
 * which returns the records as an async stream. Parser looks up each value by the alias the query
 * gives its column, so the aliases and the property names must stay in step.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal record Matter : LegacyRecord<long>
{
	public required string? Contact_RpKey { get; init; }
	public required string? RelatedContact_RpKey { get; init; }
	/// <summary>
	/// The three attorney keys are non-nullable longs read with TryParseLong, while the two contact
	/// keys are strings that may be null.
	/// </summary>
	public required long ResponsibleAttorney_RpKey { get; init; }
	public required long ParticipatingAttorney_RpKey { get; init; }
	public required long OriginatingAttorney_RpKey { get; init; }
	/// <summary>
	/// TryParseLong yields a plain long, and Parser passes it through ZeroIsNull to turn it into
	/// this nullable value.
	/// </summary>
	public required long? PracticeAreaId { get; init; }
	public required string? OfficeReferenceCode { get; init; }
	public required string? ReferenceCode { get; init; }
	public required string? Subject { get; init; }
	/// <summary>
	/// The query builds this flag as NOT Inactive, so it is the reverse of the stored column.
	/// </summary>
	public required bool IsActive { get; init; }
	/// <summary>
	/// Both dates go through OldIsNull in Parser after TryParseDateOnly, which is why they are
	/// nullable.
	/// </summary>
	public required DateOnly? Date_Open { get; init; }
	public required DateOnly? Date_Closed { get; init; }
	public required string? Note_1 { get; init; }
	public required string? Note_2 { get; init; }
	public required string? Note_3 { get; init; }
	public required string? Location { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
	
	
	
	
	/// <summary>
	/// Builds one Matter from the current row. Every lookup uses nameof on the property, so
	/// renaming a property without also renaming its SQL alias breaks that lookup.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(nameof(Id)),
		
		Contact_RpKey = Context.TryParseString(nameof(Contact_RpKey), true),
		RelatedContact_RpKey = Context.TryParseString(nameof(RelatedContact_RpKey), true),
		ResponsibleAttorney_RpKey = Context.TryParseLong(nameof(ResponsibleAttorney_RpKey)),
		ParticipatingAttorney_RpKey = Context.TryParseLong(nameof(ParticipatingAttorney_RpKey)),
		OriginatingAttorney_RpKey = Context.TryParseLong(nameof(OriginatingAttorney_RpKey)),
		PracticeAreaId = Context.TryParseLong(nameof(PracticeAreaId)).ZeroIsNull(),
		OfficeReferenceCode = Context.TryParseString(nameof(OfficeReferenceCode), true),
		ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
		Subject = Context.TryParseString(nameof(Subject), true),
		Date_Open = Context.TryParseDateOnly(nameof(Date_Open)).OldIsNull(),
		Date_Closed = Context.TryParseDateOnly(nameof(Date_Closed)).OldIsNull(),
		IsActive = Context.TryParseBool(nameof(IsActive)),
		Note_1 = Context.TryParseString(nameof(Note_1), true),
		Note_2 = Context.TryParseString(nameof(Note_2), true),
		Note_3 = Context.TryParseString(nameof(Note_3), true),
		Location = Context.TryParseString(nameof(OfficeReferenceCode), true)
	};
	
	
	
	
	
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The rp_key columns contain a colon, so they must stay double-quoted. Each alias is the
		// property name Parser reads: for example, Matter becomes ReferenceCode and Description
		// becomes Subject.
		const string SQL = /*lang=sqlite*/ """
			SELECT
				matter.id,
				matter."rp_key:contact" AS "Contact_RpKey",
				matter."rp_key:RelatedContact" AS "RelatedContact_RpKey",
				matter."rp_key:ResponsibleAttorney" AS "ResponsibleAttorney_RpKey",
				matter."rp_key:ParticipatingAttorney" AS "ParticipatingAttorney_RpKey",
				matter."rp_key:OriginatingAttorney" AS "OriginatingAttorney_RpKey",
				matter.PracticeAreaCode AS "PracticeAreaId",
				matter.OfficeCode AS "OfficeReferenceCode",
				matter.Matter AS "ReferenceCode",
				matter.Description AS "Subject",
				matter.Date_Opened AS "Date_Open",
				matter.Date_Closed AS "Date_Closed",
				NOT matter.Inactive AS "IsActive",
				matter.memo AS "Note_1",
				matter.Note2 AS "Note_2",
				matter.Note3 AS "Note_3",
				matter."rp_key:matter" AS "Location"
			FROM matter /* compCursor */;
			""";
		
		// LegacyParser handles the connection, runs the query and calls Parser for each row.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
