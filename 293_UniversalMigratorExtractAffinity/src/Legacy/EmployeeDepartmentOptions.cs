/*
 * Record for one employee department option, keyed by a string through LegacyRecord<string>. Its
 * debugger display appends Subject to the base display.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// <code>SELECT empdepttype,[option] FROM dbo.EmployeeDeptOptions</code>
    /// </summary>
    internal partial record EmployeeDepartmentOptions
        : LegacyRecord<string>
    {
        /// <summary>
        /// Filled from the option column by the parser.
        /// </summary>
        public required String Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
        }
    }
}
