/*
 * Holds five string values describing one contact; each is required, so it must be set when the
 * record is created, and init keeps it fixed afterwards.
 */
using System.Collections.Immutable;
using StringTokenFormatter.Impl;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
  /// <summary>
  /// Being a record, two sets with the same field values compare equal.
  /// </summary>
  public record ContactFieldSet : FieldSet
  {
    public required string Contact_Id
    {
      get;
      init;
    }
    
    public required string Contact_Row
    {
      get;
      init;
    }
    
    public required string Contact_Status
    {
      get;
      init;
    }
    
    public required string Contact_ReferenceCode
    {
      get;
      init;
    }
    
    public required string Contact_FullName
    {
      get;
      init;
    }
  }
}
