/*
 * Declares an intake form type that adds nothing to JsonBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix.Json
{
	public record IntakeFormJson : JsonBase
	{
	}
}
