/*
 * Removes a matter client by ContactId, which CustomMatterClientRequest writes as "id", together
 * with Destroy set to true.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteMatterClientRequest : MatterClientRequest
{
    public long ContactId { get; set; }

    protected override object GetNextContent()
    {
        return new CustomMatterClientRequest
        {
            ContactId = ContactId,
            Destroy = true
        };
    }
}
