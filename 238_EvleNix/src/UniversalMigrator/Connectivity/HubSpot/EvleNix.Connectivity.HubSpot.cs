/*
 * Reads HubSpot object associations through the v4 CRM API and yields one AssociationValueJson per
 * association type. The general ListAsync picks a single-object reader or a batch reader by the
 * filter's runtime type, and any other filter yields nothing. Each reader creates its own
 * AssociationDefinitionDeduplicator per call and passes it the filter's from and to types. The
 * batch reader posts ids in chunks and repeats rounds until no result reports a further page.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;

using UriBuilderFluent;

/// <summary>
/// Represents the association of objects with each other. These association are sourced from HubSpot,
/// and don't represent the "custom" associations supported by other systems.
/// </summary>
/// <remarks>https://developers.hubspot.com/docs/guides/api/crm/associations/associations-v4</remarks>
public class AssociationValueDataEndpoint
	: Endpoint<AssociationValueJson>
{
	protected override UriBuilder GetUri()
		=> AbsoluteUri("crm/v4/associations");

	public override IAsyncEnumerable<AssociationValueJson> ListAsync(FilterRequestJson Filter, CancellationToken Token = default)
		=> Filter switch {
			AssociationValueFilterRequestJson FilterRaw	=> ListAsync(FilterRaw, Token),
			AssociationValuesFilterRequestJson FilterBatch	=> ListAsync(FilterBatch, Token),
			_						=> AsyncEnumerable.Empty<AssociationValueJson>()
		};

	public async IAsyncEnumerable<AssociationValueJson> ListAsync(AssociationValueFilterRequestJson Filter, [EnumeratorCancellation] CancellationToken Token)
	{
		// All three values must be non-blank; otherwise the sequence ends empty without any
		// request.
		if (Filter.FromId.IsNotBlank() && Filter.FromType.IsNotBlank() && Filter.ToType.IsNotBlank()) {
			AssociationDefinitionDeduplicator Deduplicate = new();

			await foreach(AssociationValueJsonRaw ObjectItem in ListInternalAsync<AssociationValueJsonRaw>(
				Filter,
				() => AbsoluteUri($"crm/v4/objects/{Filter.FromType}/{Filter.FromId}/associations/{Filter.ToType}"),
				Token
			).DefaultAwait()) {
				// A target object with several association types produces several output items,
				// one per type.
				foreach(AssociationDefinitionJsonRaw AssocRaw in ObjectItem.AssociationTypes.EmptyIfNull()) {
					yield return new() {
						FromObjectId		= Filter.FromId,
						ToObjectId		= $"{ObjectItem.ToObjectId}",
						AssociationDefinition	= Deduplicate.Get(AssocRaw, Filter.FromType, Filter.ToType)
					};
				}
			}
		}
	}

	public async IAsyncEnumerable<AssociationValueJson> ListAsync(AssociationValuesFilterRequestJson Filter, [EnumeratorCancellation] CancellationToken Token)
	{
		// The list pattern requires at least one id and binds the array to FromIds.
		if (Filter.FromIds is [_, ..] FromIds && Filter.FromType.IsNotBlank() && Filter.ToType.IsNotBlank()) {
			UriBuilder RequestUri				= AbsoluteUri($"crm/v4/associations/{Filter.FromType}/{Filter.ToType}/batch/read");
			AssociationDefinitionDeduplicator Deduplicate	= new();

			List<AssociationValuesRedordaTroemJson> Remainder = FromIds
				.Select(x => new AssociationValuesRedordaTroemJson { id = x })
				.ToList();

			while (Remainder.Any()) {
				List<AssociationValuesRedordaTroemJson> NextRemainder = [];

				// Inputs are split at 10000 per request, so 25000 ids become three posts of 10000,
				// 10000 and 5000.
				foreach(AssociationValuesRequestJson Request in Remainder.Chunk(10000).Select(x => new AssociationValuesRequestJson { inputs = x.ToImmutableArray() }).ToList()) {
					foreach(BatchAssociationValueJsonRaw PageItem in (await GetJsonAsync<PageResponseJson<BatchAssociationValueJsonRaw>>(
						ApiClient.AuthenticatedBuilder
							.Uri(RequestUri)
							.HttpPost()
							.JsonContent(Request),
						Token
					).DefaultAwait()
					)?.Results.EmptyIfNull() ?? []) {
						foreach(AssociationValueJsonRaw PageSubItem in PageItem.To.EmptyIfNull()) {
							foreach(AssociationDefinitionJsonRaw AssocRaw in PageSubItem.AssociationTypes.EmptyIfNull()) {
								yield return new() {
									FromObjectId		= PageItem.From?.Id,
									ToObjectId		= $"{PageSubItem.ToObjectId}",
									AssociationDefinition	= Deduplicate.Get(AssocRaw, Filter.FromType, Filter.ToType)
								};
							}
						}

						// Only ids whose result carries an after cursor are queued, with that
						// cursor, for the next round; the others drop out.
						if (PageItem.Paging?.Next?.After is string After) {
							NextRemainder.Add(new() {
								id	= PageItem.From?.Id,
								after	= After
							});
						}
					}
				}

				// An empty queue ends the outer loop.
				Remainder = NextRemainder;
			}
		}
	}
}
