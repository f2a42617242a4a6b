/*
 * Represents a contact or user reference as add, update, delete and custom requests under the
 * abstract ContactOrUserRequest, whose static Add factories create add requests. The add, update
 * and delete variants each return a CustomContactOrUserRequest that holds the id plus either the
 * type or the destroy flag. That custom request writes its fields with AddProperty.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddContactOrUserRequest : ContactOrUserRequest
{
  public long Id { get; set; }
  public ContactOrUserType Type { get; set; }

  protected override object GetNextContent() => new CustomContactOrUserRequest() 
  {
    Id = Id,
    Type = Type
  };
}

public abstract class ContactOrUserRequest : RequestBase 
{
  public static AddContactOrUserRequest Add(long Id, ContactOrUserType Type) 
  {
    return new AddContactOrUserRequest() 
    {
      Id   = Id,
      Type = Type
    };
  }
  
  /// <summary>
  /// Only User is kept as User, and every other source type becomes Contact. For example, a source
  /// typed User gives User, while any other value gives Contact.
  /// </summary>
  public static AddContactOrUserRequest Add(ContactOrUserJson Source) 
  {
    return new AddContactOrUserRequest() 
    {
      Id   = Source.Id,
      Type = Source.Type == ContactOrUserType.User ? ContactOrUserType.User : ContactOrUserType.Contact
    };
  }
}

public class CustomContactOrUserRequest : ContactOrUserRequest
{
  public Optional<Nullable<long>> Id { get; set; } = new();
  public Optional<Nullable<bool>> Destroy { get; set; } = new();
  public Optional<ContactOrUserType> Type { get; set; } = new();

  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Id, "id" )
    .AddProperty( Destroy, "_destroy" )
    .AddProperty( Type, "type" );
}

public class DeleteContactOrUserRequest : ContactOrUserRequest
{
  public long Id { get; set; }

  /// <summary>
  /// Only Id and Destroy set to true are assigned, so Type stays at its default new Optional.
  /// </summary>
  protected override object GetNextContent() => new CustomContactOrUserRequest()
  {
    Id = Id,
    Destroy = true
  };
}

public class UpdateContactOrUserRequest : ContactOrUserRequest
{
  public long Id { get; set; }
  public ContactOrUserType Type { get; set; }

  protected override object GetNextContent() => new CustomContactOrUserRequest()
  {
    Id = Id,
    Type = Type
  };
}
