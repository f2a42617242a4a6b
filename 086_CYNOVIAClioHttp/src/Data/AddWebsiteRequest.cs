/*
 * Describes a new website entry and passes Name, Value and Default to a CustomWebsiteRequest,
 * which writes Value as "address".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddWebsiteRequest : WebsiteRequest
{
    public string Name { get; set; } = WebsiteJsonNames.Other;

    public string Value { get; set; } = "";

    /// <summary>
    /// This is always passed on, and it is false when the caller leaves it unset.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomWebsiteRequest
        {
            Name = Name,
            Value = Value,
            Default = Default
        };
    }
}
