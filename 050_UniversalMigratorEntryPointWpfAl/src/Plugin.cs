namespace UniversalMigrator.EntryPoint.Wpf.All
{
    /// <summary>
    /// Entry point for the full WPF edition: it feeds every support, extract, inject, undo,
    /// transform and utility module into one builder. Each module exposes its own static class
    /// named Plugin, as this one does, so every module is reached through its fully qualified
    /// namespace. Inside this namespace an unqualified Plugin would resolve to this class, not to
    /// the module's.
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// Returns the builder produced by the last Include in the chain, so callers should go on
        /// with the returned value rather than assume the argument they passed in is the finished
        /// pipeline. Each Include receives a method group, not a call, so the module's Register
        /// signature must match the delegate Include expects, or the line will not compile.
        /// </summary>
        public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder)
        {
            // The Include calls run strictly in the order written: support first, then extractors,
            // loaders, undo steps, transformations and finally utilities. The extractors run
            // alphabetically with a few exceptions, such as Clio after ClioGrow, QuickbooksDb
            // before Quickbooks and the two IxroNo entries at the end. Moving a line changes the
            // order in which modules register, and anything the builder keeps in registration
            // order follows from that. To add a module, insert one Include line in its group.
            // Removing a line only drops that module from this edition. The closing semicolon
            // stands on its own line so entries can be added or removed without touching it.
            return Builder
            .Include(UniversalMigrator.Extract.Abacus.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.FenviRex.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Advologix.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Alfresco.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.AmazonS3.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Box.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.CasePeer.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Clio.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.DocuWare.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.DropBox.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Dynamics.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Folder.Easy.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.GoogleDrive.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Graph.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.IManage.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.LegalServer.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.LinkedIn.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Seltalio.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.MFiles.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.PeltaVik.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.NetDocuments.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Selrelin.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Dorbevio.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Sharepoint.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Galnonix.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Time59.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.TimeSlips.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Worldox.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.Zoho.WorkDrive.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.ZolaSuite.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.IxroNo.Clio.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Extract.IxroNo.NetDocuments.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.Box.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.CenterBase.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.Folder.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.IManageWork.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.NetDocuments.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.IxroNo.Clio.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Undo.ZenleVik.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Utilities.FileDetector.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Utilities.LinkValidation.Wpf.Plugin.Register)
            .Include(UniversalMigrator.Utilities.DataValidation.Wpf.Plugin.Register)
            ;
        }
    }
}
