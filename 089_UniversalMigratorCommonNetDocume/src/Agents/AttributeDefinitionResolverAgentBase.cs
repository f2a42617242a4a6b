/*
 * Picks the client, matter and category attribute definitions for one cabinet and yields them in a
 * single result, along with every attribute the resolver knows. It uses the first authentication
 * result that carries a client, together with the resolved cabinet. If either is missing, one
 * result is still yielded, with null picks and an empty list. Each pick uses the configured name
 * when one is set, and otherwise the cabinet's own attribute.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AttributeDefinitionResolverAgentBase<TOptions>(
	IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
	AgentBase<TOptions, AgentBaseArgs>
	where TOptions : AttributeDefinitionResolverAgentOptionsBase
{
	protected IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults { get; } = ApiClientResults;

	public required ScopeResolverAgentResults Cabinets { protected get; init; }

	protected override async IAsyncEnumerable<object?> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		AttributeDefinitionJson? Client = null;
		AttributeDefinitionJson? Matter = null;
		AttributeDefinitionJson? Category = null;
		var All = ImmutableList<AttributeDefinitionJson>.Empty;

		var ApiClient = ApiClientResults
			.Select(x => x.Client)
			.WhereIsNotNull()
			.FirstOrDefault();

		// Cabinets.Value is read only when a client exists, so the cabinet is never resolved
		// without one.
		var cabinet = ApiClient is not null ? Cabinets.Value : null;

		if ((ApiClient is not null) && (cabinet is not null))
		{
			var resolver = await AttributeResolvers.CreateAsync(ApiClient, cabinet.RepositoryId).DefaultAwait();

			// The cabinet id is mapped through CabinetsById to the key that the per-cabinet maps
			// below use.
			var attributesByCabinet = resolver.CabinetsById.TryGetValue(cabinet?.Id);
			var attributes = resolver.AttributesByCabinet.TryGetValue(attributesByCabinet);

			if (Options.Client.IsBlank())
			{
				// When the per-cabinet lookup gives null, the first client attribute of any
				// cabinet is used instead; matter and category follow the same rule.
				Client = resolver.ClientAttributesByCabinet.TryGetValue(attributesByCabinet) ??
					resolver.ClientAttributes.FirstOrDefault();
			}
			else
			{
				var names = ImmutableList.Create(Options.Client);

				// A configured name goes in as a one-item list, and the finder's result is used as
				// is, with no per-cabinet fallback.
				Client = resolver.FindClientAttribute(names);
			}

			if (Options.Matter.IsBlank())
			{
				Matter = resolver.MatterAttributesByCabinet.TryGetValue(attributesByCabinet) ??
					resolver.MatterAttributes.FirstOrDefault();
			}
			else
			{
				var names = ImmutableList.Create(Options.Matter);

				Matter = resolver.FindMatterAttribute(names);
			}

			if (Options.Category.IsBlank())
			{
				Category = resolver.CategoryAttributesByCabinet.TryGetValue(attributesByCabinet) ??
					resolver.CategoryAttributes.FirstOrDefault();
			}
			else
			{
				var names = ImmutableList.Create(Options.Category);

				Category = resolver.FindCategoryAttribute(names);
			}

			All = resolver.Attributes;
		}

		yield return new AttributeDefinitionResolverAgentResults
		{
			Client = Client,
			Matter = Matter,
			Category = Category,
			All = All,
		};
	}
}
