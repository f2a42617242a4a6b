/*
 * Reads contact categories from the _ListOtherName table of a SQL Server database and turns each
 * row into a ContactCategoryVendor record. ListAsync gives the query and the Parser method to
 * LegacyParser.ListAsync, which streams the rows. The streamed records are then filtered on Id and
 * de-duplicated.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal record ContactCategoryVendor : LegacyBase
{
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }
	public required string ParentId { get; init; }
	public required long? SubLevel { get; init; }

	/// <summary>
	/// The column names passed to Context must match the aliases in the SqlCommand of ListAsync.
	/// ListId becomes Id, and ParentListId becomes the ParentId that links a subcategory to its
	/// parent.
	/// </summary>
	static ContactCategoryVendor Parser(DataReaderParserContext Context)
	{
		return new ContactCategoryVendor
		{
			Id = Context.TryParseString("ListId"),
			IsActive = Context.IsActive("IsActive"),
			Subject = Context.Name("Name"),
			Description = Context.TryParseString("QBOtherDescription"),
			ParentId = Context.TryParseString("ParentListId"),
			SubLevel = Context.TryParseLong("SubLevel"),
			Created_At = Context.Created_At("CreatedAt"),
			Updated_At = Context.Updated_At("UpdatedAt")
		};
	}

	/// <summary>
	/// The query turns a null or empty Name into '(No Name)', so Subject is never empty. SET
	/// NOCOUNT ON keeps row-count messages out of the result.
	/// </summary>
	public static IAsyncEnumerable<ContactCategoryVendor> ListAsync(string ConnectionString,
	                                                                DatabaseConnectionType ConnectionCategory,
	                                                                CancellationToken Token = default)
	{
		//language=SqlServer
		const string SqlCommand = """
		                          SET NOCOUNT ON
		                          SELECT
		                          	L.ListId 'ListId',
		                          	ISNULL(NULLIF(L.Name, ''), '(No Name)') 'Name',
		                          	L.IsActive 'IsActive',
		                          	L.QBOtherDescription 'QBOtherDescription',
		                          	L.ParentListId 'ParentListId',
		                          	L.SubLevel 'SubLevel',
		                          	dbo.fn_GetOrMakeUnixTime(L.TimeCreated) as 'CreatedAt',
		                          	dbo.fn_GetOrMakeUnixTime(L.TimeModified) as 'UpdatedAt'
		                          FROM dbo._ListOtherName L
		                          SET NOCOUNT OFF;
		                          """;
		// Distinct relies on record value equality, so only rows that match in every property
		// collapse into one.
		return LegacyParser
		       .ListAsync(ConnectionString, ConnectionCategory, Parser, SqlCommand, Token)
		       .Where(static x => x.Id.IsNotBlank())
		       .Distinct();
	}
}
