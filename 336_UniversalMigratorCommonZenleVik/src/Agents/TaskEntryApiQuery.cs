/*
 * Declares a long-keyed query for task entries, adding nothing to ApiQuery.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class TaskEntryApiQuery : ApiQuery<long, TaskEntryJson>;
