/*
 * Removes an email address by sending its Id, with Destroy set to true, through a
 * CustomEmailAddressRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteEmailAddressRequest : EmailAddressRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomEmailAddressRequest
        {
            Id = Id
            , Destroy = true
        };
    }
}
