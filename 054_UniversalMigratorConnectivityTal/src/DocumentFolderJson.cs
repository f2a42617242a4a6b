using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel
{
    public record DocumentFolderJson : JsonBase<long>
    {
        /// <remarks>
        /// vinejs DocumentFolder.cs refers to this as "OrganizationID"
        /// </remarks>
        public required long OrgId { get; init; }

        /// <summary>
        /// Null when the folder sits outside any project, so callers must handle a missing project.
        /// </summary>
        public required long? ProjectId { get; init; }

        /// <summary>
        /// Null for a folder with no parent, such as a project's root folder.
        /// </summary>
        public required long? ParentId { get; init; }

        public string Name { get; init; } = "";

        public required bool IsRemoved { get; init; }

        /// <remarks>
        /// We can get theoretically get ALL folders by searching for any folder in a given project with IncludeChildren=true.
        /// </remarks>
        public required ImmutableArray<DocumentFolderJson>? Children { get; init; }

        public required bool CanEdit { get; init; }

        public required bool CanRemove { get; init; }

        /// <summary>
        /// Both Children and Parents are nullable arrays: null means the service sent no list,
        /// distinct from an empty one.
        /// </summary>
        public required ImmutableArray<DocumentFolderJson>? Parents { get; init; }

        public required bool HasActiveDocLinks { get; init; }

        public required bool IsProjectRootFolder { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The summary adds the name plus deleted and root flags to whatever the base record
            // contributes.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .Status.IsDeleted(IsRemoved)
                .Status.IsRoot(IsProjectRootFolder)
                ;
        }
    }
}
