/*
 * Links contact document file requests and records to the rest/contactdocuments path fragment.
 */
namespace CYNOVIA.FenviRex;

public class ContactDocumentFileEndpoint
    : Endpoint<ContactDocumentFileRequest, long, ContactDocumentFileJson>
{
    public override string Fragment => "rest/contactdocuments";
}
