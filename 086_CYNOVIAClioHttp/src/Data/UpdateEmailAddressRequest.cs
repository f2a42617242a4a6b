/*
 * Changes an existing email address: Id, Name, Value and Default all go to a
 * CustomEmailAddressRequest, and Destroy is left unset.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdateEmailAddressRequest : EmailAddressRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = EmailAddressJsonNames.Other;

    public string Value { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so false is passed on whenever the caller doesn't set it.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomEmailAddressRequest
        {
            Id = Id,
            Name = Name,
            Value = Value,
            Default = Default,
        };
    }
}
