/*
 * Adds no members, so it carries only what JsonBase defines.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record TaskAssignmentJson: JsonBase;
