/*
 * Holds the IManage-specific extractor settings a WPF view binds to, on top of the shared
 * extractor data model. ToOptions turns the model into a MigrationEngineOptions object. Most
 * option values come from helper methods inherited from the base model. The two custom table id
 * settings are free text that ToOptions parses here, keeping one integer from each.
 */
using PostSharp.Patterns.Model;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.IManage.Wpf
{
    using static UniversalMigrator.Agents.EngineOption;

    /// <summary>
    /// PostSharp's aspect weaves property-change notification into the auto-properties below, so
    /// WPF bindings see edits without hand-written setters.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : global::UniversalMigrator.Wpf.ExtractorDataModel
    {
        /// <summary>
        /// Supplies the fixed application name "IManage" through the base model's abstract hook.
        /// </summary>
        protected override string
        AppName => @"IManage";

        /// <summary>
        /// Comma-separated text typed by the user. ToOptions drops empty entries and entries that
        /// do not parse as an integer, then keeps the first remaining value. For example, "x,12,7"
        /// yields 12. A string with no parsable entry yields the default value.
        /// </summary>
        public string
        Include_Contact_CustomTableId { get; set; }

        /// <summary>
        /// Parsed by ToOptions exactly like Include_Contact_CustomTableId: for example, ",abc,40"
        /// gives 40. An empty string gives the default value.
        /// </summary>
        public string
        Include_Matter_CustomTableId { get; set; }

        /// <summary>
        /// A bindable flag for the full matter display number. Like the other properties, it raises
        /// change notification through the class aspect.
        /// </summary>
        public bool
        Include_Matter_DisplayNumber_Full { get; set; }

        // This is our own occurence of the options builder with knowledge of the MigrationEngineModel and IManage specific entries
        public MigrationEngineOptions
        ToOptions() => new MigrationEngineOptions
        {
            License_Engine                        = License_Engine,
            Include_OutputLog_CachePath           = IInclude_OutputLog_CachePath(),
            Project_Create                        = IProject_Create(),
            Project_Database                      = IProject_Database(),
            Target_Database                       = ITarget_Database(),
            Target_TimeZone                       = IInclude_TargetTimeZone(),
            Include_UserCategory                  = IInclude_UserCategory(),
            Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
            Include_User                          = IInclude_User(),
            Include_Contact                       = IInclude_Contact(),
            Include_Contact_CustomTableId         = new Include_Contact_CustomTableId
            {
                Value =
                    Include_Contact_CustomTableId
                        .SplitComma(System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(
                            x => new
                            {
                                x,
                                v = x.Parse().AsInt().TryGetValue(),
                            })
                        .Select(
                            e => e.v)
                        .WhereIsNotNull()
                        .ToImmutableArray()
                        .FirstOrDefault(),
            },
            Include_Matter               = IInclude_Matter(),
            Include_Matter_CustomTableId = new Include_Matter_CustomTableId
            {
                Value =
                    Include_Matter_CustomTableId
                        .SplitComma(System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(
                            x => new
                            {
                                x,
                                v = x.Parse().AsInt().TryGetValue(),
                            })
                        .Select(
                            e => e.v)
                        .WhereIsNotNull()
                        .ToImmutableArray()
                        .FirstOrDefault(),
            },
            Include_DocumentCategory           = IInclude_DocumentCategory(),
            Include_DocumentFolder             = IInclude_DocumentFolder(),
            Include_DocumentFile               = IInclude_DocumentFile(),
            Include_DocumentFileVersion        = IInclude_DocumentFileVersion(),
            Include_DocumentFileVersionNote    = IInclude_DocumentFileVersionNote(),
            Include_DocumentFileCustomFieldDefinition       = IInclude_DocumentFileCustomFieldDefinition(),
            Include_DocumentFileCustomFieldPreset = IInclude_DocumentFileCustomFieldPreset(),
            Include_DocumentFileCustomFieldValue = IInclude_DocumentFileCustomFieldValue(),
        };
    }
}
