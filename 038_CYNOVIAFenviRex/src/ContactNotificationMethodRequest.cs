/*
 * Write-side counterpart of ContactNotificationMethodJson: four Optional fields that
 * GetNextContent copies into an ExpandoObject under their key names.
 */
namespace CYNOVIA.FenviRex;

public class ContactNotificationMethodRequest : RequestBase
{
    /// <summary>
    /// Sent under the dotted key links.participant, not a name taken from the property.
    /// </summary>
    public Optional<long> Participant_Id { get; set; } = new Optional<long>();

    public Optional<string> Address { get; set; } = new Optional<string>();

    public Optional<string> Notes { get; set; } = new Optional<string>();

    public Optional<ContactNotificationMethodKind> NotificationMethod { get; set; } = new Optional<ContactNotificationMethodKind>();

    /// <summary>
    /// Builds a new ExpandoObject on each call, with one AddProperty per property.
    /// </summary>
    protected override object GetNextContent()
    {
        return new ExpandoObject()
             .AddProperty("links.participant", Participant_Id)
             .AddProperty("address", Address)
             .AddProperty("notes", Notes)
             .AddProperty("notificationMethod", NotificationMethod);
    }
}
