/*
 * Builds an AttributeOptionResolver on demand from an ApiClient, a repository id and optional
 * cabinet ids and profile attribute definitions. Each GetResolverAsync call runs InitializeAsync,
 * which calls AttributeOptionResolver.CreateAsync and stores the result in Resolver before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class AttributeOptionResolverFactory : AsyncInitializer
{
	/// <summary>
	/// Starts as the shared empty resolver, so Resolver is not null before InitializeAsync first
	/// assigns it.
	/// </summary>
	private AttributeOptionResolver Resolver { get; set; } = AttributeOptionResolvers.Empty;

	public AttributeOptionResolverFactory( ApiClient ApiClient,
	                                       string RepositoryId,
	                                       IEnumerable<string>? CabinetIds = null,
	                                       IEnumerable<AttributeDefinitionJson>? ProfileAttributes = null )
	{
		this.ApiClient = ApiClient;
		this.RepositoryId = RepositoryId;

		// A null argument leaves the property null, and CreateAsync receives null; otherwise
		// ToList copies the sequence, so the caller's sequence is read only once, here.
		if ( CabinetIds is not null )
			this.CabinetIds = CabinetIds.ToList();

		if ( ProfileAttributes is not null )
			this.ProfileAttributes = ProfileAttributes.ToList();
	}
	private ApiClient ApiClient { get; }
	private string RepositoryId { get; }
	private List<string>? CabinetIds { get; }
	private List<AttributeDefinitionJson>? ProfileAttributes { get; }

	protected override async Task InitializeAsync()
	{
		var Resolver = await AttributeOptionResolver.CreateAsync( ApiClient,
		                                                          RepositoryId,
		                                                          CabinetIds,
		                                                          ProfileAttributes );

		this.Resolver = Resolver;
	}

	public async Task<AttributeOptionResolver> GetResolverAsync()
	{
		await InitializeAsync();

		return Resolver ?? throw new NullReferenceException();
	}
}
