/*
 * Changes an existing postal address by its Id. Every field is copied into a
 * CustomPostalAddressRequest, so strings the caller never set are passed on as empty strings.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdatePostalAddressRequest : PostalAddressRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = PostalAddressJsonNames.Other;

    public string Street { get; set; } = "";

    public string City { get; set; } = "";

    public string Region { get; set; } = "";

    public string Postal_Code { get; set; } = "";

    public string Country { get; set; } = "";

    /// <summary>
    /// This is a plain bool, so the "primary" flag is always passed on, and it is false unless set.
    /// </summary>
    public bool Default { get; set; }

    protected override object GetNextContent()
    {
        return new CustomPostalAddressRequest
        {
            Id = Id,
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
