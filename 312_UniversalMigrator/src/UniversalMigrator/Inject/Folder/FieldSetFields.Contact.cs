/*
 * Fallback contact set in which every field holds the unknown path-template marker, so a contact
 * lacking data still gets a value for each field.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder
{
  public static class ContactFieldSets
  {
    public static ContactFieldSet Default { get; } =
      new ContactFieldSet()
      {
        Contact_Id = PathTemplates.Unknown,
        Contact_Row = PathTemplates.Unknown,
        Contact_Status = PathTemplates.Unknown,
        Contact_ReferenceCode = PathTemplates.Unknown,
        Contact_FullName = PathTemplates.Unknown,
      };
  }
}
