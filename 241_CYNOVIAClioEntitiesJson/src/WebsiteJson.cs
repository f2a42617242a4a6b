/*
 * Website record deriving from JsonBase<long, WebsiteJson>, with address, name and a default-site
 * flag; its debugger display appends Address to the base output.
 */
using CYNOVIA.Clio.API.V8;
using CYNOVIA.Clio.Entities.Interfaces;

namespace CYNOVIA.Clio.Entities.Json;

public record WebsiteJson : JsonBase<long, WebsiteJson>
{
		public string? Address { get; init; }
		public string? Name { get; init; }
		public bool Default_Web_Site { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Address);
		}
}
