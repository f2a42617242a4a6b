/*
 * Moves matter-to-contact participation records into Lawmatics as relationships. Before the base
 * run, InvokeInternalAsync gathers the roles of contact participants, creates any missing
 * relationship types through the default client, and reloads all types into a lookup keyed by
 * uppercased name. InjectItemAsync then resolves the contact and matter ids from earlier results,
 * requires the role's key to exist in that lookup, and upserts one relationship per item.
 * ActionPlanBuilder_ApplyFilter limits the items to contact participants, matching the role scan.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents
{
	using Args = Include_MatterParticipatingContact;

	using MatterParticipatingContactFrame = Frame<MatterParticipatingEntityPacket>;

	internal class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, Args, JsonBase>
	{
		public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }
		public required Map_Id_To_Result<MatterPacket, String> MatterResults { protected get; init; }
		public required Map_Id_To_Result<UserPacket, String> UserResults { protected get; init; }
		protected ILookup<String, RelationshipTypeJson> RelationshipTypesByName { get; private set; } = ILookups<String, RelationshipTypeJson>.Empty;

		/// <summary>
		/// Blank role names fall back to SchemaEx.RelationshipName, so every participant maps to
		/// some relationship name.
		/// </summary>
		private static String GetText( String RelationshipName ) => new String[] { RelationshipName, SchemaEx.RelationshipName }.WhereIsNotBlank().Trim().Coalesce();
		/// <summary>
		/// Uppercasing makes "witness" and "Witness" share one relationship type.
		/// </summary>
		private static String GetKey( String RelationshipName ) => GetText( RelationshipName ).ToUpperInvariant();
		protected async override IAsyncEnumerable<Object> InvokeInternalAsync( [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token )
		{
			using MigrationDbContext ctx = ContextFactory();
			IQueryable<MatterParticipatingContactFrame> MatterParticipatingContacts = ctx.DbSet<MatterParticipatingEntityPacket>().AsNoTracking().WhereStatusIsAvailable()
				.Where( x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket );
			List<String> MatterParticipatingContactRoles = MatterParticipatingContacts.Select( x => x.Final.Participant.Role ).ToList();

			// Picks one spelling per case-insensitive role, the most frequent one. For example,
			// "Witness", "witness" and "Witness" share the key WITNESS, with counts Witness=2 and
			// witness=1, so "Witness" is chosen. Ties go to the text that sorts last.
			List<String> Grouping = MatterParticipatingContactRoles.GroupBy( x => GetKey( x ) ).Select( G => new { Group = G, ByCount = G.GroupBy( x => GetText( x ) ).Select( y => new { Key = y.Key, Count = y.Count() } ).ToList() } )
				.Select( s => new { s.Group, Best = s.ByCount.OrderByDescending( y => y.Count ).ThenByDescending( y => y.Key ).Select( y => y.Key ).First() } )
				.Select( s => s.Best ).ToList();

			ApiClient? Client = ApiClients.DefaultClient;
			// Without a default client, RelationshipTypesByName stays empty, so no role key is
			// found for any item.
			if ( Client != null )
			{
				List<RelationshipTypeJson> ExistingRelationshipTypes = await Client.RelationshipType.GetQuery().AsItems( Token ).ToListAsync( Token ).DefaultAwait();
				// The set ignores case, so mixed-case role names from the grouping still match the
				// uppercased existing names.
				HashSet<String> ExistingRelationshipTypeNames = ExistingRelationshipTypes.Select( x => ( x.Attributes?.Name ).Coalesce().ToUpperInvariant().Trim() ).ToHashSet( StringComparer.InvariantCultureIgnoreCase );
				foreach ( String RoleName in Grouping )
				{
					if ( ExistingRelationshipTypeNames.Contains( RoleName ) ) continue;

					try
					{
						RelationshipTypeCommand Cmd = new RelationshipTypeCommand() { Is_Repeatable = true, Name = RoleName };
						RelationshipTypeJson x = await Client.RelationshipType.InsertItemAsync( Cmd ).DefaultAwait();
					}
					catch ( Exception err )
					{
						// A failed insert is skipped. That role is then absent from the reloaded
						// lookup and fails the check in InjectItemAsync.
						err.Ignore();
					}
				}
				// Reloading picks up the types just inserted, so the lookup reflects the server's
				// current list.
				ExistingRelationshipTypes = await Client.RelationshipType.GetQuery().ToListAsync( default ).DefaultAwait();
				RelationshipTypesByName = ExistingRelationshipTypes.ToLookup( x => GetKey( x.Attributes?.Name ), StringComparer.InvariantCultureIgnoreCase );
			}

			await foreach ( Object x in base.InvokeInternalAsync( Token ).DefaultAwait() ) yield return x;
		}

		protected async override Task<JsonBase> InjectItemAsync( MatterParticipatingContactFrame Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext )
		{
			String ContactId = AgentHelpers.GetContactJsonType( StorageAccess, Input, x => x.Final.Participant.Id, x => x.Final.Participant.Id, ContactResults ).Item1;
			String MatterId = StorageAccess.GetOrThrow( Input, MatterResults, x => x.Final.Matter.Id, x => x.Final.Matter.Id );

			String Key = GetKey( Input.Final.Participant.Role );
			// Checks the role key against the lookup before indexing, which is what lets First
			// below rely on a match.
			StorageAccess.AssertIfInvalid( Input, x => GetKey( x.Final.Participant.Role ), x => x.Final.Participant.Role, RelationshipTypesByName.Select( x => x.Key ) );
			RelationshipTypeJson RelType = RelationshipTypesByName[ Key ].First();

			RelationshipCommand Cmd = new RelationshipCommand()
			{
				Contact_Id = ContactId,
				Prospect_Id = MatterId,
				Relationship_Type_Id = RelType.Id,
			}.WithMeta( Input.Final, UserResults );
			// The upsert is keyed by the item's stored result id.
			RelationshipJson x = await AgentContext.ApiClient.Relationship.UpsertItemAsync( Input.Result.Id, Cmd ).DefaultAwait();
			return x;
		}
		protected override IQueryable<MatterParticipatingContactFrame> ActionPlanBuilder_ApplyFilter( IQueryable<MatterParticipatingContactFrame> DbSet )
		{
			IQueryable<MatterParticipatingContactFrame> x = base.ActionPlanBuilder_ApplyFilter( DbSet );
			// Same participant filter as the role scan, so relationship types are prepared for
			// exactly the items injected.
			return x.Where( x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket );
		}
	}
}
