/*
 * Base for the field-set factories, with helpers that turn a packet status or a row number into
 * text and name the unknown marker.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
  internal class FieldSetFactory : DisplayClass
  {
    protected static string GetStatus(PacketStatus Input) => $"{Input}";
    
    protected static string GetRow(long Input) => $"{Input}";

    protected static string Unknown => PathTemplates.Unknown;
  }
}
