/*
 * Holds the settings model for a fixed chain of seven folder levels, each an EntityExtractorModel
 * nested as the only child of the one above. The chain is exposed three ways: as Folder1–Folder7,
 * as a one-item root list for tree binding, and as a lookup by level. It also offers the
 * EntityType values and the read-only field extractors as choice lists, and tracks which level is
 * selected.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf {
    [NotifyPropertyChanged]
    public class PathExtractorModel {
        /// <summary>
        /// Seven folder levels below the source folder, each inside the one before, keyed by their
        /// depth as the tree extractor reads them; deeper folders take the default extractor.
        /// </summary>
        public PathExtractorModel() {
            EntityTypes = [.. Enum.GetValues<EntityType>()];
            FieldExtractors = ReadOnlyFieldExtractorModels.All;

            Folder1 = new() { Level = 1 };
            Folder2 = new() { Level = 2 };
            Folder3 = new() { Level = 3 };
            Folder4 = new() { Level = 4 };
            Folder5 = new() { Level = 5 };
            Folder6 = new() { Level = 6 };
            Folder7 = new() { Level = 7 };

            ImmutableList<EntityExtractorModel> Levels = [Folder1, Folder2, Folder3, Folder4, Folder5, Folder6, Folder7];
            // Starting at 1 links each level to the next: Folder1 gets Folder2, and so on up to
            // Folder6 getting Folder7, so Folder7 ends with no child.
            for (var Index = 1; Index < Levels.Count; Index++) {
                Levels[Index - 1].Children.Add(Levels[Index]);
            }

            // Only Folder1 is a root; deeper levels are reached through Children.
            FolderRoot = [Folder1];
            // ToImmutableDictionary throws on a duplicate key, which cannot happen here because
            // levels 1 to 7 are distinct.
            Folders = Levels.ToImmutableDictionary(x => x.Level);
            // Starting on level 1 means the selection is set from construction.
            FolderSelected = Folder1;
        }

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
