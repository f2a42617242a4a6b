/*
 * Record that pins Include_Value to string and adds nothing else.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Sites_FromGroupId_Filter
	: Include_Value<string>
{ }
