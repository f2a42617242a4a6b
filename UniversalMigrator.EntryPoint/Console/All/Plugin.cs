using Framework;

namespace UniversalMigrator.EntryPoint.Console.All
{
    /// <summary>
    /// The console's plug-ins: each module's engine options, marked scriptable, so that a project
    /// file's RunScript can name them. The list follows the modules of the desktop list
    /// (UniversalMigrator.EntryPoint.Wpf.All) in the same order; a module that comes into the build
    /// adds its line in its place.
    /// </summary>
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            return Builder
            .EngineIsScriptable<UniversalMigrator.Extract.FenviRex.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Advologix.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Alfresco.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.AmazonS3.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.FenteniaAccounting.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Box.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Calendly.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.CasePeer.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.CenterBase.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.ClioGrow.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Clio.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.ContactEase.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Tornedex.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Cvent.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LandeDex.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.DocuWare.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.DropBox.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Dynamics.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Egnyte.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Folder.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.GoogleDrive.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Graph.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Harvest.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Honeybook.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.HubSpot.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Obvano.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Keap.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LeadDocket.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LegalServer.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LinkedIn.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Seltalio.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LollyLaw.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.MailChimp.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.MFiles.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.ZenleVik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.PeltaVik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Valravik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Selrelin.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.PracticePanther.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Quickbooks.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.RocketMatter.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Sharepoint.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Galnonix.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Time59.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.TimeSolv.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.LanneLix.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.VFairs.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Vimeo.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Wix.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Worldox.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Yapp.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Extract.Zoho.WorkDrive.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.FenviRex.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Box.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.CenterBase.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Clio.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Folder.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Graph.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Seltalio.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.ZenleVik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Valravik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.RocketMatter.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Simulation.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Pelvato.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Inject.Galnonix.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Undo.Clio.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Transform.Email.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Undo.ZenleVik.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Utilities.Monitor.BackupProgress.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Utilities.Monitor.RestoreProgress.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Utilities.LinkValidation.MigrationEngineOptions>()
            .EngineIsScriptable<UniversalMigrator.Utilities.DataValidation.MigrationEngineOptions>()
            ;
        }
    }
}
