/*
 * Turns the WorkDrive extractor's settings into a MigrationEngineOptions object for the migration
 * engine. AppName names the source to the inherited extractor model. Authorization keeps the API
 * client logins. ToOptions combines these logins with the values returned by the I-prefixed calls.
 */
namespace UniversalMigrator.Extract.Zoho.WorkDrive.Wpf
{
    using Agents;
    using Connectivity.Zoho;
    using Connectivity.Zoho.Wpf;
    using Engine;
    using System.Collections.Immutable;
    using UniversalMigrator.Wpf;
    using PostSharp.Patterns.Model;

    /// <summary>
    /// PostSharp weaves property-change notifications into this class, so views bound to it see its
    /// property changes.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel
      : ExtractorDataModel
    {
      /// <summary>
      /// This name identifies the source application to the shared extractor model.
      /// </summary>
      protected override string AppName
      {
        get {
          return "WorkDrive";}
      }

      public LoginDataModel Authorization { get; } = new();

      public MigrationEngineOptions ToOptions()
      {
        return new MigrationEngineOptions
        {
          License_Engine = this.License_Engine,
          Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
          Project_Database = this.IProject_Database(),
          Project_Create = this.IProject_Create(),
          Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
          {
            Enabled = true,
            Value = this.Authorization.Authorization_ApiClients.ToImmutableArray()
          },
          Include_User = this.IInclude_User(),
          Include_DocumentFile = this.IInclude_DocumentFile(),
          Include_DocumentFolder = this.IInclude_DocumentFolder(),
          Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
          Include_DocumentContent_CachePath = this.IInclude_DocumentContent_CachePath(),
          Include_DocumentFolderNote = this.IInclude_DocumentFolderNote(),
          Include_DocumentFileNote = this.IInclude_DocumentFileNote(),
          Include_DocumentFileVersionNote = this.IInclude_DocumentFileVersionNote(),
          Include_NoteNote = this.IInclude_NoteNote()
        };
      }
    }
}
