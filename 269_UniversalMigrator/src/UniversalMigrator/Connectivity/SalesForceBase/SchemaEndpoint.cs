/*
 * Fetches a table's schema from the Salesforce describe endpoint and keeps it in a per-instance
 * cache keyed by table name, ignoring case. GetAsync answers from the cache and falls back to
 * RefreshAsync on a miss. RefreshAsync always goes to the API through GetInternalAsync and
 * overwrites the cache entry when a schema comes back. GetInternalAsync maps the raw response into
 * SchemaJson, turning the field and scope lists into dictionaries keyed by name. A blank name
 * yields null without any request, and a null result is never cached, so a later GetAsync asks the
 * API again.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class SchemaEndpoint : InfrastructureEndpoint
{
	public SchemaEndpoint
	(
		ApiClientBase ApiClient
	)
	:
	base
	(
		ApiClient
	)
	{
		// The case-insensitive comparer makes "Account" and "account" share one entry, so they
		// cause only one fetch.
		RefreshAsyncCache = new ConcurrentDictionary<string, SchemaJson>(StringComparer.InvariantCultureIgnoreCase);
	}

	public
	async
	Task<SchemaJson?>
	GetAsync
	(
		string TableName,
		CancellationToken Token = default
	)
	{
		SchemaJson
		? Json = null;

		// A blank name skips both the cache lookup and the fetch, leaving Json null.
		if
		(
			TableName
				.IsNotBlank()
		)
		if
		(
			RefreshAsyncCache
				.TryGetValue
				(
					TableName,
					out SchemaJson? x
				)
		)
		{
			// A cache hit returns the stored schema without contacting the API.
			Json = x;
		}
		else
		if
		(
			await
				RefreshAsync
				(
					TableName,
					Token
				)
				.DefaultAwait
				(
				)
		is
		{
		} x1
		)
		{
			// On a miss, RefreshAsync has already stored this result. Two callers that miss at the
			// same time each fetch, and the later write replaces the earlier entry.
			Json = x1;
		}

		return
			Json
		;
	}

	/// <summary>
	/// <see cref="ConcurrentDictionary"/> is available on purpose so that we can both be thread safe and control
	/// explicitly when to re-fetch the OSchemaJson from the Salesforce API.
	/// </summary>
	ConcurrentDictionary<string, SchemaJson> RefreshAsyncCache
	{
		// Getter-only, so the dictionary set in the constructor is the one used for the object's
		// whole lifetime.
		get;
	}

	/// <summary>
	/// Never reads the cache, so calling it forces a fresh describe request. When the fetch yields
	/// null or throws, any earlier entry for the table stays in place.
	/// </summary>
	public
	async
	Task<SchemaJson?>
	RefreshAsync
	(
		string TableName,
		CancellationToken Token = default
	)
	{
		SchemaJson
		? Json =
			await
			GetInternalAsync
			(
				TableName,
				Token
			)
			.DefaultAwait
			(
			)
		;

		// The blank check repeats here because GetInternalAsync returns null for blank names, and
		// only a non-null schema under a real name is stored.
		if
		(
			Json
			is
			not
			null
		)
		if
		(
			TableName
				.IsNotBlank()
		)
		{
			RefreshAsyncCache[TableName] = Json;
		}

		return
			Json
		;
	}

	async
	Task<SchemaJson?>
	GetInternalAsync
	(
		string TableName,
		CancellationToken Token
	)
	{
		SchemaJson
		? ret = null;

		if
		(
			TableName
				.IsNotBlank()
		)
		{
			// The table name and the configured API version form the describe path, and the
			// response is read as SchemaJsonRaw.
			SchemaJsonRaw
			? Json
				=
				await
				ApiClient
					.GetJsonAsync<SchemaJsonRaw>
					(
						MyUri
						(
							$"/services/data/{Configuration.ApiVersion}/sobjects/{TableName}/describe"
						),
						Token
					)
					.DefaultAwait
					(
					)
			;

			if
			(
				Json
				is
				not
				null
			)
			{
				// Copies the raw properties across one to one and reshapes only Fields and
				// SupportedScopes. A null list becomes an empty dictionary. ToImmutableDictionary
				// throws if two names collide under the case-insensitive comparer, for example
				// "Name" and "name".
				ret =
					new SchemaJson
					{
						Activateable
							=
							Json
								.Activateable
						,

						AssociateEntityType
							=
							Json
								.AssociateEntityType
						,

						AssociateParentEntity
							=
							Json
								.AssociateParentEntity
						,

						Createable
							=
							Json
								.Createable
						,

						Custom
							=
							Json
								.Custom
						,

						CustomSetting
							=
							Json
								.CustomSetting
						,

						DeepCloneable
							=
							Json
								.DeepCloneable
						,

						Deletable
							=
							Json
								.Deletable
						,

						DeprecatedAndHidden
							=
							Json
								.DeprecatedAndHidden
						,

						FeedEnabled
							=
							Json
								.FeedEnabled
						,

						HasSubtypes
							=
							Json
								.HasSubtypes
						,

						IsInterface
							=
							Json
								.IsInterface
						,

						IsSubtype
							=
							Json
								.IsSubtype
						,

						KeyPrefix
							=
							Json
								.KeyPrefix
						,

						Label
							=
							Json
								.Label
						,

						LabelPlural
							=
							Json
								.LabelPlural
						,

						Layoutable
							=
							Json
								.Layoutable
						,

						Mergeable
							=
							Json
								.Mergeable
						,

						MruEnabled
							=
							Json
								.MruEnabled
						,

						Name
							=
							Json
								.Name
						,

						Queryable
							=
							Json
								.Queryable
						,

						Replicateable
							=
							Json
								.Replicateable
						,

						Retrieveable
							=
							Json
								.Retrieveable
						,

						Searchable
							=
							Json
								.Searchable
						,

						Triggerable
							=
							Json
								.Triggerable
						,

						Undeletable
							=
							Json
								.Undeletable
						,

						Updateable
							=
							Json
								.Updateable
						,

						Urls
							=
							Json
								.Urls
						,

						JsonExtensionData
							=
							Json
								.JsonExtensionData
						,

						ActionOverrides
							=
							Json
								.ActionOverrides
						,

						ChildRelationships
							=
							Json
								.ChildRelationships
						,

						CompactLayoutable
							=
							Json
								.CompactLayoutable
						,

						DefaultImplementation
							=
							Json
								.DefaultImplementation
						,

						ExtendedBy
							=
							Json
								.ExtendedBy
						,

						ExtendsInterfaces
							=
							Json
								.ExtendsInterfaces
						,

						Fields
							=
							Json
								.Fields
								.EmptyIfNull
								(
								)
								.ToImmutableDictionary
								(
									x
										=>
										x
											.Name
											.Coalesce
											(
											),
									StringComparer.InvariantCultureIgnoreCase
								)
						,

						ImplementedBy
							=
							Json
								.ImplementedBy
						,

						ImplementsInterfaces
							=
							Json
								.ImplementsInterfaces
						,

						ListViewable
							=
							Json
								.ListViewable
						,

						LookupLayoutable
							=
							Json
								.LookupLayoutable
						,

						RecordTypeInfos
							=
							Json
								.RecordTypeInfos
						,

						NamedLayoutInfos
							=
							Json
								.NamedLayoutInfos
						,

						SearchLayoutable
							=
							Json
								.SearchLayoutable
						,

						SupportedScopes
							=
							Json
								.SupportedScopes
								.EmptyIfNull
								(
								)
								.ToImmutableDictionary
								(
									x
										=>
										x
											.Name
											.Coalesce
											(
											),
									StringComparer.InvariantCultureIgnoreCase
								)
					}
				;
			}
		}

		// Null when the name is blank or the API returned no body; otherwise the mapped schema.
		return
			ret
		;
	}
}
