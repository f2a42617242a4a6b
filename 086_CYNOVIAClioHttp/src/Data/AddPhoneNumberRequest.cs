/*
 * Describes a new phone number and passes Name, Value and Default to a CustomPhoneNumberRequest,
 * which holds the JSON names.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddPhoneNumberRequest : PhoneNumberRequest
{
    public string Name { get; set; } = PhoneNumberJsonNames.Other;

    public string Value { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so the custom request always gets a value for it, false if the caller
    /// never sets it.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPhoneNumberRequest
        {
            Name = Name,
            Default = Default,
            Value = Value
        };
    }
}
