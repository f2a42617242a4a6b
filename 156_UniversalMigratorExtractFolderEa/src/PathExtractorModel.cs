using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf {
    /// <summary>
    /// Only FolderSelected has a setter, so it is the only property whose changes this aspect can
    /// report. The other properties are get-only and cannot be reassigned after construction.
    /// </summary>
    [NotifyPropertyChanged]
    public class PathExtractorModel {
        public ImmutableList<EntityType> EntityTypes { get; }

        public ImmutableList<ReadOnlyFieldExtractorModel> FieldExtractors { get; }

        public ImmutableList<EntityExtractorModel> FolderRoot { get; }

        public EntityExtractorModel Folder1 { get; }

        public EntityExtractorModel Folder2 { get; }

        public EntityExtractorModel Folder3 { get; }

        public EntityExtractorModel Folder4 { get; }

        public EntityExtractorModel Folder5 { get; }

        public EntityExtractorModel Folder6 { get; }

        public EntityExtractorModel Folder7 { get; }

        public ImmutableDictionary<long, EntityExtractorModel> Folders { get; }

        [IgnoreValues]
        public EntityExtractorModel FolderSelected { get; set; }
    }
}
