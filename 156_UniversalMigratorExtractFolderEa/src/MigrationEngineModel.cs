using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf
{
    /// <summary>
    /// The form of the folder extractor: the source folder and what each folder level stands for.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
    {
        public PathExtractorModel PathExtractor { get; } = new();

        /// <summary>
        /// Builds new options on every call; the folder levels are compiled into the tree extractor
        /// at that moment.
        /// </summary>
        public MigrationEngineOptions ToOptions() => new()
        {
            License_Engine = License_Engine,
            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
            Project_Database = IProject_Database(),
            Project_Create = IProject_Create(),
            Include_DocumentContent_RootPath = IInclude_DocumentContent_RootPath(),
            TreeExtractor = PathExtractor.Compile(),
        };
    }
}
