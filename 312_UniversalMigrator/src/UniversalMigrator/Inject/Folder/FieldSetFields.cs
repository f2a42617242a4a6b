/*
 * Lists the path-template field names for contacts, matters and documents, each as an immutable
 * array built once. All three lists begin with the same five source fields, in the same order.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder
{
  public static class FieldSetFields
  {
    /// <summary>
    /// Only the five shared source fields, with no contact-specific names.
    /// </summary>
    public static ImmutableArray<string> Contacts { get; } =
      new []
      {
        PathTemplates.SourceName,
        PathTemplates.SourceExtension,
        PathTemplates.SourceDirectory,
        PathTemplates.SourcePath,
        PathTemplates.SourceHash
      }.ToImmutableArray();
    
    /// <summary>
    /// Five source fields followed by seventeen matter fields, twenty-two in all; the file number
    /// appears whole and also split into its first part, delimiter and rest.
    /// </summary>
    public static ImmutableArray<string> Matters { get; } =
      new []
      {
        PathTemplates.SourceName,
        PathTemplates.SourceExtension,
        PathTemplates.SourceDirectory,
        PathTemplates.SourcePath,
        PathTemplates.SourceHash,
        PathTemplates.Matter_FileStatus,
        PathTemplates.Matter_FileNumber,
        PathTemplates.Matter_FileNumber_First,
        PathTemplates.Matter_FileNumber_Delimiter,
        PathTemplates.Matter_FileNumber_Rest,
        PathTemplates.Matter_ActionNumber,
        PathTemplates.Matter_FileDescription,
        PathTemplates.Matter_FileOpenDate,
        PathTemplates.Matter_FileCloseDate,
        PathTemplates.Matter_RespAttorneyName,
        PathTemplates.Matter_RespAttorneyRow,
        PathTemplates.Matter_ClientName,
        PathTemplates.Matter_ClientRow,
        PathTemplates.Matter_CaseRefNumber,
        PathTemplates.Matter_CaseStatusCode,
        PathTemplates.Matter_CaseServiceCode,
        PathTemplates.Matter_FileLocation
      }.ToImmutableArray();
    
    /// <summary>
    /// Five source fields then nine document fields, fourteen in all; ToImmutableArray keeps the
    /// order of the array literal.
    /// </summary>
    public static ImmutableArray<string> Documents { get; } =
      new []
      {
        PathTemplates.SourceName,
        PathTemplates.SourceExtension,
        PathTemplates.SourceDirectory,
        PathTemplates.SourcePath,
        PathTemplates.SourceHash,
        PathTemplates.Document_MessageDate,
        PathTemplates.Document_MessageTime,
        PathTemplates.Document_Subject,
        PathTemplates.Document_Source,
        PathTemplates.Document_Destination,
        PathTemplates.Document_DocumentDate,
        PathTemplates.Document_DocumentOriginalName,
        PathTemplates.Document_DocumentActualName,
        PathTemplates.Document_DocumentDescription
      }.ToImmutableArray();
  }
}
