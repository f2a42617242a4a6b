/*
 * Describes a new postal address: GetNextContent copies every field into a
 * CustomPostalAddressRequest without an Id or Destroy, so that class's JSON names apply.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddPostalAddressRequest : PostalAddressRequest
{
    public string Name { get; set; } = PostalAddressJsonNames.Other;

    public string Street { get; set; } = "";

    public string City { get; set; } = "";

    /// <summary>
    /// CustomPostalAddressRequest writes this as "province".
    /// </summary>
    public string Region { get; set; } = "";

    public string Postal_Code { get; set; } = "";

    public string Country { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so the custom request always gets a value for "primary", false when it
    /// is not set.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPostalAddressRequest
        {
            Name = Name,
            Street = Street,
            City = City,
            Region = Region,
            Postal_Code = Postal_Code,
            Country = Country,
            Default = Default
        };
    }
}
