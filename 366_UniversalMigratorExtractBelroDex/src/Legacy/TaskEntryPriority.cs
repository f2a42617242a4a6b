namespace UniversalMigrator.Extract.BelroDex.Legacy ;

/// <summary>
///     Priority of a <c>Task</c> in the <c>Legacy</c> data.
/// </summary>
internal enum TaskEntryPriority { Unknown, Low, Normal, High }
