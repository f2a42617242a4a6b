/*
 * Produces a fixed list of contact types as PresetOptions records without reading any table. The
 * query selects nine literal names from a VALUES list, and Parser turns each name into a record.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal record ContactType : PresetOptions
{
	/// <summary>
	/// Name serves as both Id and Subject, and every record gets the same Description, so two
	/// records are equal only when their names match.
	/// </summary>
	static ContactType Parser(DataReaderParserContext Context)
	{
		string Name = Context.TryParseString("Name");
		return new ContactType { Id = Name, Subject = Name, Description = "Type" };
	}

	public static IAsyncEnumerable<ContactType> ListAsync(string ConnectionString,
	                                                      DatabaseConnectionType ConnectionType,
	                                                      CancellationToken Token = default)
	{
		//language=SqlServer
		const string SqlCommand = """
		                          SET NOCOUNT ON
		                          SELECT DISTINCT
		                          	TypeFirstName.Field0 'Name'
		                          FROM (VALUES('Country'), ('Customer'), ('Employee'), ('Other'), ('Payee_Party'), ('Payroll_Supplier'), ('Prospect'), ('Supplier'), ('Tenancy')) TypeFirstName(Field0)
		                          WHERE
		                          	TypeFirstName.Field0 IS NOT NULL
		                          SET NOCOUNT OFF;
		                          """;
		// This applies the same Id filter and Distinct step as the vendor categories list; because
		// all nine literal names differ, Distinct merges none of them.
		return LegacyParser
		       .ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token)
		       .Where(static x => x.Id.IsNotBlank())
		       .Distinct();
	}
}
