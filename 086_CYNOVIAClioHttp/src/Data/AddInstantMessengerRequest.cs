/*
 * Describes a new instant messenger entry and passes Name and Value to a
 * CustomInstantMessengerRequest, which writes Value under "address".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddInstantMessengerRequest : InstantMessengerRequest
{
    public string Name { get; set; } = InstantMessengerJsonNames.Other;

    public string Value { get; set; } = "";

    protected override object GetNextContent()
    {
        return new CustomInstantMessengerRequest
        {
            Name = Name,
            Value = Value,
        };
    }
}
