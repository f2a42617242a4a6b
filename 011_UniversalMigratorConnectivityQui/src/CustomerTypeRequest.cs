/*
 * Builds a customer type request body as a dynamic object carrying the sync token, name and active
 * flag.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record CustomerTypeRequest : RequestBase, IRequest<CustomerTypeJson>
{
	public Optional<string> SyncToken { get; init; }

	public Optional<string> Name { get; init; }

	public Optional<bool> IsActive { get; init; }

	protected override object GetNextContent()
		=> new ExpandoObject()
		    .AddProperty(SyncToken, JsonBaseSchema.SyncToken)
		    .AddProperty(Name, nameof(Name))
		    .AddProperty(IsActive, nameof(IsActive));
}
