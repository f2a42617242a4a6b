/*
 * Describes picklist option changes for a custom field definition through add, update and delete
 * requests. Each of them returns a CustomCustomFieldDefinitionPicklistOptionRequest from
 * GetNextContent. That custom request is the one that builds the ExpandoObject with the id, the
 * destroy flag and the option text.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddCustomFieldDefinitionPicklistOptionRequest : CustomFieldDefinitionPicklistOptionRequest
{
  /// <summary>
  /// Starts as an empty string, so an add with no assigned option still passes a non-null string
  /// into the custom request.
  /// </summary>
  public string Option { get; set; } = "";

  protected override object GetNextContent() => new CustomCustomFieldDefinitionPicklistOptionRequest()
  {
    Option = Option
  };
}

public class CustomCustomFieldDefinitionPicklistOptionRequest : CustomFieldDefinitionPicklistOptionRequest
{
  public Optional<Nullable<long>> Id { get; set; } = new();
  public Optional<Nullable<bool>> Destroy { get; set; } = new();
  public Optional<string?> Option { get; set; } = new();

  /// <summary>
  /// Destroy is written under the key _deleted, and the option text under option.
  /// </summary>
  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Id, "id" )
    .AddProperty( Destroy, "_deleted" )
    .AddProperty( Option, "option" );
}

public abstract class CustomFieldDefinitionPicklistOptionRequest : RequestBase { }

public class DeleteCustomFieldDefinitionPicklistOptionRequest : CustomFieldDefinitionPicklistOptionRequest
{
  public long Id { get; set; }

  /// <summary>
  /// Sets only the option id and Destroy to true, leaving Option at its default new Optional.
  /// </summary>
  protected override object GetNextContent() => new CustomCustomFieldDefinitionPicklistOptionRequest()
  {
    Id = Id,
    Destroy = true
  };
}

public class UpdateCustomFieldDefinitionPicklistOptionRequest : CustomFieldDefinitionPicklistOptionRequest
{
  public long Id { get; set; }
  public string Option { get; set; } = "";

  protected override object GetNextContent() => new CustomCustomFieldDefinitionPicklistOptionRequest()
  {
    Id = Id,
    Option = Option
  };
}
