/*
 * General bill recipient entry used by the add and delete variants. GetNextContent writes Id,
 * ContactId and Destroy into an ExpandoObject.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomMatterBillRecipientRequest : MatterBillRecipientRequest
{
    public Optional<long?> Id { get; set; } = new();

    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<long?> ContactId { get; set; } = new();

    protected override object GetNextContent()
    {
        // ContactId goes out under the dotted key "contact.id", unlike the plain "id" in
        // CustomMatterClientRequest.
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(ContactId, "contact.id")
            .AddProperty(Destroy, "_destroy");
    }
}
