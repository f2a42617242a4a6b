/*
 * Record pairing a timestamp with an added count and a total count.
 */
using System;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf
{
    internal record TableCountPoint : DisplayRecord
    {
        /// <summary>
        /// Being required, Time, Added and Total must all be set when the record is created.
        /// </summary>
        public required DateTime Time { get; init; }

        public required long Added { get; init; }

        public required long Total { get; init; }
    }
}
