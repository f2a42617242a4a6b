/*
 * Record over Include_Value<string>, fixing the value type to string with nothing added.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromSiteId_Filter
	: Include_Value<string>
{ }
