/*
 * Form links add nothing to the JsonLinks base members.
 */
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record FormJsonLinks : JsonLinks
{
}
