/*
 * Removes a bill recipient by its recipient Id, not by the contact id, with Destroy set to true on
 * a CustomMatterBillRecipientRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteMatterBillRecipientRequest : MatterBillRecipientRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomMatterBillRecipientRequest
        {
            Id = Id,
            Destroy = true
        };
    }
}
