/*
 * Binds contact notification methods, keyed by long, to the
 * rest/participantadditionalnotificationmethods fragment.
 */
namespace CYNOVIA.FenviRex;

public class ContactNotificationMethodEndpoint : Endpoint<ContactNotificationMethodRequest, long, ContactNotificationMethodJson>
{
    public override string Fragment => "rest/participantadditionalnotificationmethods";
}
