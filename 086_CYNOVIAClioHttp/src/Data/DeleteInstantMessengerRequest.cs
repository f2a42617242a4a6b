/*
 * Removes an instant messenger entry by passing its Id, with Destroy set to true, to a
 * CustomInstantMessengerRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteInstantMessengerRequest : InstantMessengerRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomInstantMessengerRequest
        {
            Id = Id ,
            Destroy = true
        };
    }
}
