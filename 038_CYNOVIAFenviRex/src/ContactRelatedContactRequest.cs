/*
 * Request for a contact relationship that holds two contact ids and a relationship label as
 * Optional values.
 */
namespace CYNOVIA.FenviRex;

public class ContactRelatedContactRequest : RequestBase
{
    public Optional<long> FromContact { get; set; } = new Optional<long>();

    public Optional<long> ToContact { get; set; } = new Optional<long>();

    public Optional<string> Relationship { get; set; } = new Optional<string>();

    /// <summary>
    /// The two ids go under links.fromContact and links.toContact, while relationship is sent as a
    /// plain key; each call builds a fresh ExpandoObject.
    /// </summary>
    protected override object GetNextContent()
    {
        return new ExpandoObject()
             .AddProperty("links.fromContact", FromContact)
             .AddProperty("links.toContact", ToContact)
             .AddProperty("relationship", Relationship);
    }
}
