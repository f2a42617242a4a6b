/*
 * Binds contact notes, keyed by long, to the rest/contactnotes fragment.
 */
namespace CYNOVIA.FenviRex;

public class ContactNoteEndpoint : Endpoint<ContactNoteRequest, long, ContactNoteJson>
{
    public override string Fragment => "rest/contactnotes";
}
