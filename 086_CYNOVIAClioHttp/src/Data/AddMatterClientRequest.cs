/*
 * Adds a contact as a matter client: GetNextContent passes ContactId to a
 * CustomMatterClientRequest, which writes it under "id".
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddMatterClientRequest : MatterClientRequest
{
    public long ContactId { get; set; }

    protected override object GetNextContent()
    {
        return new CustomMatterClientRequest
        {
            ContactId = ContactId
        };
    }
}
