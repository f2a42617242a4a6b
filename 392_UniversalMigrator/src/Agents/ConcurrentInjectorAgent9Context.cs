/*
 * Bundles the logger, two long values, a cancellation token and a database context into one
 * immutable record that is handed around as a single unit.
 */
using Framework;
using Framework.Exceptions.Persistence;
using Framework.User;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using System.Threading.Tasks.Dataflow;
using UniversalMigrator.Clients;
using UniversalMigrator.Dtos;
using UniversalMigrator.Mapped_Records;
using UniversalMigrator.Secrets;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Contexts;

namespace UniversalMigrator.Agents;

public record ConcurrentInjectorAgent9Context : DisplayRecord
{
    /// <summary>
    /// Every required member must be set in the object initializer, and init-only setters then keep
    /// the values fixed.
    /// </summary>
    public required ILogger Logger { get; init; }
    public required long Action_Group_Success { get; init; }
    public required long Action_Group_Failure { get; init; }
    public required CancellationToken Token { get; init; }
    public required MigrationDbContext DbContext { get; init; }
}
