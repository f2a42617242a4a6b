/*
 * Links ContactRequest and ContactJson to the rest/participants path fragment.
 */
namespace CYNOVIA.FenviRex;

public class ContactEndpoint
    : Endpoint<ContactRequest, long, ContactJson>
{
    public override string Fragment => "rest/participants";
}
