/*
 * Removes a website entry by passing its Id, with Destroy set to true, to a CustomWebsiteRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteWebsiteRequest : WebsiteRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomWebsiteRequest
        {
            Id = Id,
            Destroy = true
        };
    }
}
