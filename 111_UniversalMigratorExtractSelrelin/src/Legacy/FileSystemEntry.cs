using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy
{
    /// <summary>
    /// Shared shape of legacy file and folder rows, keyed by a long id; derived records supply the
    /// concrete kind.
    /// </summary>
    internal abstract record FileSystemEntry : LegacyRecord<long>
    {
        /// <summary>
        /// The key column, and the prefix of the table names and of the columns that link to a
        /// table.
        /// </summary>
        protected const string ID = nameof(ID);

        public required String Name { get; init; }
        /// <summary>
        /// A null MatterId means the entry belongs to no matter.
        /// </summary>
        public required long? MatterId { get; init; }
        public required long UserId { get; init; }
        /// <summary>
        /// A null ParentFolderId marks an entry at the top level.
        /// </summary>
        public required long? ParentFolderId { get; init; }
        public required DateTime Created_At { get; init; }
        public required string? Description { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
           => base.GetDebuggerDisplayBuilder(Builder)
                  .Data.Add(Name);

    }
}
