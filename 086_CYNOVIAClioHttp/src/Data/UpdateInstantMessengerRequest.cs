/*
 * Changes an existing instant messenger entry by its Id. When they are not set, Name defaults to
 * the Other name and Value to an empty string.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdateInstantMessengerRequest : InstantMessengerRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = InstantMessengerJsonNames.Other;

    public string Value { get; set; } = "";

    protected override object GetNextContent()
    {
        return new CustomInstantMessengerRequest
        {
            Id = Id ,
            Name = Name,
            Value = Value
        };
    }
}
