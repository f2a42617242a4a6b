/*
 * Removes a phone number by passing its Id, with Destroy set to true, to a
 * CustomPhoneNumberRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeletePhoneNumberRequest : PhoneNumberRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPhoneNumberRequest
        {
            Id = Id,
            Destroy = true
        };
    }
}
