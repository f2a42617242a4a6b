/*
 * Builds email address entries: AddEmailAddressRequest copies its name, address and default flag
 * into a CustomEmailAddressRequest, which writes them with AddProperty.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddEmailAddressRequest : EmailAddressRequest 
{
  /// <summary>
  /// Defaults to EmailAddressJsonNames.Other, with an empty address and Default false, so an add
  /// passes all three values into the custom request even when the caller sets only the address.
  /// </summary>
  public string Name { get; set; } = EmailAddressJsonNames.Other;
  public string Value { get; set; } = "";
  public bool Default { get; set; } = false;

  protected override object GetNextContent() 
  {
    return new CustomEmailAddressRequest() 
      {
        Name = Name,
        Value = Value,
        Default = Default
      };
  }
}

public class CustomEmailAddressRequest : EmailAddressRequest 
{
  public Optional<Nullable<long>> Id { get; set; } = new();
  public Optional<Nullable<bool>> Destroy { get; set; } = new();

  public Optional<string?> Name { get; set; } = new();
  public Optional<string?> Value { get; set; } = new();
  public Optional<Nullable<bool>> Default { get; set; } = new();

  protected override object GetNextContent() 
  {
    // Value is written under the key address and Default under default_email, so these two keys
    // differ from their property names.
    return new ExpandoObject()
      .AddProperty( Id, "id" )
      .AddProperty( Destroy, "_destroy" )
      .AddProperty( Name, "name" )
      .AddProperty( Value, "address" )
      .AddProperty( Default, "default_email" );
  }
}
