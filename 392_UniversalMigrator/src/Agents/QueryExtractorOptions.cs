using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using Framework;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Per-run inputs for a query extractor; From is the start of the period to extract.
    /// </summary>
    public record QueryExtractorInputContext : DisplayRecord
    {
        public required ILogger Logger { get; init; }
        public required CancellationToken Token { get; init; }
        public required DateTimeOffset From { get; init; }
        public required MigrationDbContext DbContext { get; init; }
        /// <summary>
        /// The number of the item among those that the agent has taken up, from one.
        /// </summary>
        public long Row { get; init; }
        /// <summary>
        /// Whether the conversion still owns the files that it made for its item (downloads in the
        /// temporary folder): an agent clears it when it hands such a file on to a record that takes
        /// charge of it.
        /// </summary>
        public bool IsInputOwner { get; set; } = true;
    }

    public record ProcessingItem : DisplayRecord;
    public record ProcessingItemStarted : ProcessingItem;
    /// <summary>
    /// Started marker that carries the item being processed; ProcessingItemFinished marks its end.
    /// </summary>
    public record ProcessingItemStarted<T> : ProcessingItemStarted
    {
        public required T Value { get; init; }
    }
    public record ProcessingItemFinished : ProcessingItem;
}
