/*
 * Changes an existing phone number by its Id, copying Name, Value and Default into a
 * CustomPhoneNumberRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdatePhoneNumberRequest : PhoneNumberRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = PhoneNumberJsonNames.Other;

    public string Value { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so an update always passes a default flag, which is false unless set.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPhoneNumberRequest
        {
            Id = Id,
            Name = Name,
            Value = Value,
            Default = Default,
        };
    }
}
