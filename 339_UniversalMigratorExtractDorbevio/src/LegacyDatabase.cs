/*
 * Builds a new LegacyDatabaseInvokers collection on each GetSources call, registering the
 * ListAsync method of each of eleven legacy record types, and returns it.
 */
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio;

internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources()
	{
		var invokers = new LegacyDatabaseInvokers();

		// Each Add pairs a record type, given as the type argument, with the method that lists its
		// records.
		invokers.Add<Annotation>(Annotation.ListAsync);
		invokers.Add<Archive>(Archive.ListAsync);
		invokers.Add<Category>(Category.ListAsync);
		invokers.Add<DocumentFile>(DocumentFile.ListAsync);
		invokers.Add<DocumentFileInDocumentFolder>(DocumentFileInDocumentFolder.ListAsync);
		invokers.Add<DocumentFolder>(DocumentFolder.ListAsync);
		invokers.Add<ExternalDocumentInDocumentFolder>(ExternalDocumentInDocumentFolder.ListAsync);
		invokers.Add<ExternalDocument>(ExternalDocument.ListAsync);
		invokers.Add<Matter>(Matter.ListAsync);
		invokers.Add<Page>(Page.ListAsync);
		invokers.Add<User>(User.ListAsync);

		return invokers;
	}
}
