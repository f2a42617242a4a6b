/*
 * Declares no link properties beyond those inherited from JsonLinks.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomContactTypeJsonLinks : JsonLinks;
