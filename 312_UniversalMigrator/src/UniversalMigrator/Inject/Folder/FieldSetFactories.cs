/*
 * Gives one shared instance of each field-set factory for contacts, matters and documents, created
 * once with the class.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
  internal static class FieldSetFactories
  {
    public static ContactFieldSetFactory Contacts { get; } = new ContactFieldSetFactory();
    public static MatterFieldSetFactory Matters { get; } = new MatterFieldSetFactory();
    public static DocumentFieldSetFactory Documents { get; } = new DocumentFieldSetFactory();
  }
}
