/*
 * Changes an existing website entry by its Id, copying Name, Value and Default into a
 * CustomWebsiteRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdateWebsiteRequest : WebsiteRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = WebsiteJsonNames.Other;

    public string Value { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so it is always passed on, and it is false unless set.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomWebsiteRequest
        {
            Id = Id,
            Name = Name,
            Value = Value,
            Default = Default
        };
    }
}
