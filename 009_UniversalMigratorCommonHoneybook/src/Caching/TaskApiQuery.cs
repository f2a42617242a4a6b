/*
 * Declares the task query as ApiQuery over TaskJson, adding no members of its own.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class TaskApiQuery : ApiQuery<TaskJson>;
