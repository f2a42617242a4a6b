/*
 * Holds the ZenleVik undo settings edited in the WPF interface and converts them into a
 * MigrationEngineOptions object for the engine. The model extends the shared undo data model,
 * names its app, exposes a login model for API credentials and snapshots everything in ToOptions.
 * Plugin registers the interface extension type with the pipeline builder.
 */
using PostSharp.Patterns.Model;
using NotifyPropertyChangedAttribute = PostSharp.Patterns.Model.NotifyPropertyChangedAttribute;

#nullable enable

namespace UniversalMigrator.Undo.ZenleVik.Wpf
{
    /// <summary>
    /// PostSharp weaves change notification into the class, so bindings see property updates
    /// without hand-written events.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : UniversalMigrator.Wpf.UndoDataModel
    {
        protected override string AppName => "ZenleVik";

        public UniversalMigrator.Connectivity.ZenleVik.Wpf.LoginDataModel Authorization => _Authorization;
        /// <summary>
        /// Created with the model and never reassigned here, so Authorization returns the same
        /// instance for the model's lifetime.
        /// </summary>
        UniversalMigrator.Connectivity.ZenleVik.Wpf.LoginDataModel? _Authorization = new();

        /// <summary>
        /// Reads current values at call time, so later edits to the model do not change an options
        /// object already returned.
        /// </summary>
        public MigrationEngineOptions ToOptions()
        {
            return new MigrationEngineOptions
            {
                License_Engine = License_Engine,
                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),
                Authorization_ApiClients = new() { Enabled = true, Value = [.. Authorization.Authorization_ApiClients.WhereIsNotNull()] },
                Data_Delete = IData_Delete(),
                Concurrent_Http_Requests = IConcurrent_Http_Requests(),
                Include_PracticeArea = IInclude_PracticeArea(),
                Include_CustomFieldDefinition = IInclude_CustomFieldDefinition(),
                Include_ContactCategory = IInclude_ContactCategory(),
                Include_Contact = IInclude_Contact(),
                Include_ContactNote = IInclude_ContactNote(),
                Include_Matter = IInclude_Matter(),
                Include_MatterStage = IInclude_MatterStage(),
                Include_MatterNote = IInclude_MatterNote(),
                Include_ArInvoiceAsTimeActivity = IInclude_ArInvoiceAsTimeActivity(),
                Include_TimeActivity = IInclude_TimeActivity(),
                Include_ExpenseActivity = IInclude_ExpenseActivity(),
                Include_FeeActivity = IInclude_FeeActivity(),
                Include_CalendarEntry = IInclude_CalendarEntry(),
                Include_TaskEntry = IInclude_TaskEntry(),
                Include_DocumentFile = IInclude_DocumentFile(),
                Include_DocumentFolder = IInclude_DocumentFolder(),
            };
        }
    }

    public static class Plugin
    {
        /// <summary>
        /// Returns the builder type from RegisterType, so callers can chain further registrations.
        /// </summary>
        public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder)
        {
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
