/*
 * Removes a postal address by passing its Id, with Destroy set to true, to a
 * CustomPostalAddressRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeletePostalAddressRequest : PostalAddressRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPostalAddressRequest
        {
            Id = Id,
            Destroy = true
        };
    }
}
