/*
 * Binds contact relationships, keyed by string rather than long, to the rest/contactrelationships
 * fragment.
 */
namespace CYNOVIA.FenviRex;

public class ContactRelatedContactEndpoint : Endpoint<ContactRelatedContactRequest, string, ContactRelatedContactJson>
{
    public override string Fragment => "rest/contactrelationships";
}
