/*
 * General postal address entry that the add, update and delete variants map onto. GetNextContent
 * writes each Optional field into an ExpandoObject under the JSON name the request body uses.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomPostalAddressRequest : PostalAddressRequest
{
    public Optional<long?> Id { get; set; } = new();

    /// <summary>
    /// This is written as "_destroy", and DeletePostalAddressRequest sets it to true along with the
    /// Id.
    /// </summary>
    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<string> Name { get; set; } = new();

    public Optional<string> Street { get; set; } = new();

    public Optional<string> City { get; set; } = new();

    /// <summary>
    /// This is written under "province", not "region".
    /// </summary>
    public Optional<string> Region { get; set; } = new();

    public Optional<string> Postal_Code { get; set; } = new();

    public Optional<string> Country { get; set; } = new();

    /// <summary>
    /// This is written under "primary", unlike the default_* names used by the phone and website
    /// entries.
    /// </summary>
    public Optional<bool?> Default { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy")
            .AddProperty(Name, "name")
            .AddProperty(Street, "street")
            .AddProperty(City, "city")
            .AddProperty(Region, "province")
            .AddProperty(Postal_Code, "postal_code")
            .AddProperty(Country, "country")
            .AddProperty(Default, "primary");
    }
}
