/*
 * Models custom field values through add, update and delete requests that each return a
 * CustomCustomFieldValueRequest from GetNextContent. That custom request builds the ExpandoObject.
 * Value ids here are strings, while the field definition id is a long written under the dotted key
 * custom_field.id.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddCustomFieldValueRequest : CustomFieldValueRequest
{
  public long CustomFieldDefinitionId { get; set; }
  public string Value { get; set; } = "";

  /// <summary>
  /// An add sends the definition id and the value text but no value id.
  /// </summary>
  protected override object GetNextContent() => new CustomCustomFieldValueRequest()
  {
    CustomFieldDefinitionId = CustomFieldDefinitionId,
    Value = Value
  };
}

public class CustomCustomFieldValueRequest : CustomFieldValueRequest
{
  /// <summary>
  /// The value id is a string, not a long, which is why the delete and update requests also hold
  /// string ids.
  /// </summary>
  public Optional<string?> Id { get; set; } = new();
  public Optional<Nullable<bool>> Destroy { get; set; } = new();
  public Optional<Nullable<long>> CustomFieldDefinitionId { get; set;} = new();
  public Optional<string?> Value { get; set; } = new();

  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Id, "id" )
    .AddProperty( CustomFieldDefinitionId, "custom_field.id" )
    .AddProperty( Value, "value" )
    .AddProperty( Destroy, "_destroy" );
}

public abstract class CustomFieldValueRequest : RequestBase { }

public class DeleteCustomFieldValueRequest : CustomFieldValueRequest
{
  public string Id { get; set; } = "";

  protected override object GetNextContent() => new CustomCustomFieldValueRequest()
  {
    Id = Id,
    Destroy = true
  };
}

public class UpdateCustomFieldValueRequest : CustomFieldValueRequest
{
  public string Id { get; set; } = "";
  public string Value { get; set; } = "";

  /// <summary>
  /// Extends the base debugger display by adding the value id to the Id part and the value text to
  /// the Data part of the builder.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
  {
    return base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(Id)
      .Data.Add(Value);
  }

  protected override object GetNextContent() => new CustomCustomFieldValueRequest()
  {
    Id = Id,
    Value = Value
  };
}
