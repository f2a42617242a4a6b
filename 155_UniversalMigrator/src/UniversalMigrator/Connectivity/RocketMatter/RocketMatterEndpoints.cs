namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Path fragments of the services called by the contact, invoice and document endpoints, in the
/// "service/Method" form of the specimens (".../services/app/user/GetUserById"). The exact method
/// names are not recorded in this repository.
/// </summary>
public static class RocketMatterEndpoints
{
	/// <summary>The contact service; ends in the separator, so the item and page fragments follow it directly.</summary>
	public const string Contact = "contact/";

	public const string ContactGet = "GetContactById";

	public const string ContactPage = "GetAllContacts";

	public const string InvoicePage = "invoice/GetAllInvoices";

	/// <summary>Answers a signed link to the document's file.</summary>
	public const string DownloadDocument = "document/GetDocumentDownloadUrl";

	public const string ListDocument = "document/GetAllDocuments";
}
