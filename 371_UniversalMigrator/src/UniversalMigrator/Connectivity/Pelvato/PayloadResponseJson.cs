/*
 * Generic wrapper record whose Payload carries a response body typed as TJson.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record PayloadResponseJson<TJson> : JsonRecord
	{
		public TJson Payload
		{
			get;
			init;
		} = default!;
	}
}
