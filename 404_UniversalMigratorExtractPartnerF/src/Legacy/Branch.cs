/*
 * Lists branches from the legacy Branch table in Code order, turning each row into a Branch whose
 * Id is the code read as a long; Description is declared on __ReferenceBase.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record Branch:__ReferenceBase
{
	private static Branch Parser(DataReaderParserContext Context)
		=> new()
		{
			Id=Context.CodeLong(),
			Description=Context.Description(),
		};

	public static IAsyncEnumerable<Branch> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,CancellationToken Token=new())
		=> LegacyParser.ListAsync(ConnectionString,ConnectionType,Parser,"""
		SELECT Code,Description
		FROM Branch
		ORDER BY Code
		""",Token);
}
