/*
 * Base record for these JSON types, fixing JsonRecord's type argument to String.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record JsonBase : JsonRecord<String>
	{
	}

}
