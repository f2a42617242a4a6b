/*
 * Extracts case steps from the legacy CaseStep table, each linking a template, a content path,
 * author and creating user ids, a deleted flag and optional sent and start times. ListAsync sends
 * the query with Parser to LegacyParser and yields the steps as an async sequence in Id order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record CaseStep:LegacyRecord<long>
{
	public required long TemplateId { get; init; }
	public required bool IsDeleted { get; init; }
	public required string ContentPath { get; init; }
	public required string Author_UserId { get; init; }
	public required string Created_ByUserId { get; init; }
	public required DateTime? Sent_At { get; init; }
	public required DateTime? Started_At { get; init; }

	/// <summary>
	/// The debugger view adds the content path to the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ContentPath);

	/// <summary>
	/// The three string columns are read with NotEmpty set, while Sent_At and Started_At stay
	/// nullable; every column name is the property's nameof and must match the SELECT list.
	/// </summary>
	private static CaseStep Parser(DataReaderParserContext Context)
		=> new()
		{
			Id=Context.TryParseLong(nameof(Id)),
			TemplateId=Context.TryParseLong(nameof(TemplateId)),
			IsDeleted=Context.TryParseBool(nameof(IsDeleted)),
			ContentPath=Context.TryParseString(nameof(ContentPath),NotEmpty:true),
			Author_UserId=Context.TryParseString(nameof(Author_UserId),NotEmpty:true),
			Created_ByUserId=Context.TryParseString(nameof(Created_ByUserId),NotEmpty:true),
			Sent_At=Context.TryParseDateTime(nameof(Sent_At)).OldIsNull(),
			Started_At=Context.TryParseDateTime(nameof(Started_At)).OldIsNull(),
		};

	public static IAsyncEnumerable<CaseStep> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,CancellationToken Token=new())
		=> LegacyParser.ListAsync(ConnectionString,ConnectionType,Parser,"""
		SELECT Id,TemplateId,IsDeleted,ContentPath,Author_UserId,Created_ByUserId,Sent_At,Started_At
		FROM CaseStep
		ORDER BY Id
		""",Token);
}
