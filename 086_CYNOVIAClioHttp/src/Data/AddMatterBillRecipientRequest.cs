/*
 * Adds a contact as a matter bill recipient by passing ContactId to a
 * CustomMatterBillRecipientRequest, which writes it as "contact.id".
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddMatterBillRecipientRequest : MatterBillRecipientRequest
{
    public long ContactId { get; set; }

    protected override object GetNextContent()
    {
        return new CustomMatterBillRecipientRequest
        {
            ContactId = ContactId
        };
    }
}
