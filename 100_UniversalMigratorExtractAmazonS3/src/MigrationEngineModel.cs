/*
 * Holds a WPF extractor's login data and bucket name and turns them, with settings drawn from the
 * base model, into a MigrationEngineOptions object through ToOptions. The NotifyPropertyChanged
 * attribute raises change notifications for its properties.
 */
using System.Collections.Immutable;
using Framework;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.AmazonS3.Wpf
{
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
    {
        protected override string AppName => nameof(AmazonS3);
        public Connectivity.AmazonS3.Wpf.LoginDataModel Authorization { get; } = new();
        public string Bucket { get; set; }
        [SafeForDependencyAnalysis]
        public bool Bucket_HasValue => Bucket.IsNotBlank();
        public MigrationEngineOptions ToOptions()
        {
            // Null API clients are dropped before the list becomes an immutable array, and the
            // scope option is enabled only when Bucket is not blank.
            var options = new MigrationEngineOptions
            {
                License_Engine = base.License_Engine,
                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),
                Authorization_ApiClients = new() { Enabled = true, Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray() },
                Include_DocumentFile = IInclude_DocumentFile(),
                Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
                Include_DocumentContent = IInclude_DocumentContent_CachePath(),
                Authorization_Scope = new() { Enabled = Bucket.IsNotBlank(), Value = Bucket.Coalesce() },
                Include_DocumentContent_ScopePath = IInclude_DocumentContent_ScopePath(),
            };
            return options;
        }
    }
}
