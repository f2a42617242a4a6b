/*
 * Serves as the base for SimpleLaw injector agents. It narrows the action plan to frames that can
 * be inserted or updated. It then passes each frame to the subclass's three-argument
 * InjectItemAsync with the default API client, and yields no output when no default client is set.
 * Concurrency, serialization and result view URLs come from shared settings and the same default
 * client. Helpers resolve a contact or matter id through a storage map and fetch that record by
 * API; the Try variants return null when the lookup yields no id.
 */
using System.Linq.Expressions;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Converters;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw
{
	internal abstract class Agent
		<TPacket, TOptions, TJson>
		: ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
		where TPacket : Packet, new()
		where TOptions : class
		where TJson : class
	{
		/// <summary>
		/// Required at construction; the getters are protected so only derived agents read these
		/// dependencies.
		/// </summary>
		public required ApiClientInfoResults ApiClients { protected get; init; }
		public required Data_Insert Data_Insert { protected get; init; }
		public required Data_Update Data_Update { protected get; init; }
		public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

		/// <summary>
		/// Only frames accepted by WhereCanUpsert under the current insert and update settings
		/// enter the action plan.
		/// </summary>
		protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter
			(IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanUpsert(Data_Insert, Data_Update);

		protected sealed override async Task<TJson?> InjectItemAsync(
			Frame<TPacket> Input,
			ConcurrentInjectorAgent9Context Context)
		{
			// Stays null when no default client is configured, so the frame is processed without
			// any request being made.
			TJson? Output = null;
			if (ApiClients.DefaultClient is { } ApiClient)
				Output = await InjectItemAsync(Input, Context, ApiClient).DefaultAwait();

			return Output;
		}

		protected abstract Task<TJson?> InjectItemAsync(
			Frame<TPacket> Input,
			ConcurrentInjectorAgent9Context Context,
			ApiClient ApiClient);

		protected override string GetResultViewUrl(object Result)
		{
			// An empty string is returned when there is no default client to build a view link.
			var Input_Url = "";
			if (ApiClients.DefaultClient is { } ApiClient)
				Input_Url = ApiClient.GetViewUrl(Result);

			return Input_Url;
		}

		/// <summary>
		/// The number of groups injected at once follows the shared web-request concurrency
		/// setting.
		/// </summary>
		protected override int Maximum_Concurrent_Groups()
			=> AgentConcurrency.WebRequests;

		protected override JsonNode SerializeToNode<TInput>(TInput Input)
			=> ConfiguredJsonSerializers.Default.SerializeToNode(Input);

		protected async Task<ContactJson> TryGetContactByIdAsync<TSourcePacket>(
			Frame<TSourcePacket> Input,
			Func<Frame<TSourcePacket>, string?> ValueFunc,
			Expression<Func<Frame<TSourcePacket>, string?>> ValueExpression,
			ApiClient ApiClient,
			Map_Id_To_Result<ContactPacket, string> Contacts)
			where TSourcePacket : Packet, new()
		{
			ContactJson? Output = null;
			var Id = StorageAccess.GetIfPresentOrThrow(Input, Contacts, ValueFunc, ValueExpression);
			if (Id is { } _Id)
				Output = await GetContactAsync(_Id, ApiClient).DefaultAwait();

			return Output!;
		}

		protected async Task<ContactJson> GetContactByIdAsync<TSourcePacket>(
			Frame<TSourcePacket> Input,
			Func<Frame<TSourcePacket>, string?> ValueFunc,
			Expression<Func<Frame<TSourcePacket>, string?>> ValueExpression,
			ApiClient ApiClient,
			Map_Id_To_Result<ContactPacket, string> Contacts)
			where TSourcePacket : Packet, new()
		{
			var Id = StorageAccess.GetOrThrow(Input, Contacts, ValueFunc, ValueExpression);
			var Output = await GetContactAsync(Id, ApiClient).DefaultAwait();

			return Output;
		}

		/// <summary>
		/// Both contact helpers end here, and a null result from the API becomes an
		/// InvalidOperationException naming the legacy id.
		/// </summary>
		private static async Task<ContactJson> GetContactAsync(string Id, ApiClient ApiClient)
		{
			var Output = await ApiClient.Contact.SelectAsync(Id).DefaultAwait();
			if (Output is null)
				throw new InvalidOperationException($$"""Unable to migrate a matter (legacy id '{{Id}}') because the contact could not be found.""");
			return Output;
		}

		protected async Task<MatterJson> TryGetMatterByIdAsync<TSourcePacket>(
			Frame<TSourcePacket> Input,
			Func<Frame<TSourcePacket>, string?> ValueFunc,
			Expression<Func<Frame<TSourcePacket>, string?>> ValueExpression,
			ApiClient ApiClient,
			Map_Id_To_Result<MatterPacket, string> Matters)
			where TSourcePacket : Packet, new()
		{
			MatterJson? Output = null;
			var Id = StorageAccess.GetIfPresentOrThrow
			(
				Input,
				Matters,
				ValueFunc,
				ValueExpression
			);
			if (Id is { } _Id)
				Output = await GetMatterAsync(_Id, ApiClient).DefaultAwait();

			return Output!;
		}

		protected async Task<MatterJson> GetMatterByIdAsync<TSourcePacket>(
			Frame<TSourcePacket> Input,
			Func<Frame<TSourcePacket>, string?> ValueFunc,
			Expression<Func<Frame<TSourcePacket>, string?>> ValueExpression,
			ApiClient ApiClient,
			Map_Id_To_Result<MatterPacket, string> Matters)
			where TSourcePacket : Packet, new()
		{
			var Id = StorageAccess.GetOrThrow(Input, Matters, ValueFunc, ValueExpression);
			var Output = await GetMatterAsync(Id, ApiClient).DefaultAwait();

			return Output;
		}

		/// <summary>
		/// Both matter helpers end here, and a missing matter throws with the legacy id in the
		/// message.
		/// </summary>
		private static async Task<MatterJson> GetMatterAsync(string Id, ApiClient ApiClient)
		{
			var Output = await ApiClient.Matter.SelectAsync(Id).DefaultAwait();
			if (Output is null)
				throw new InvalidOperationException($$"""Unable to map a task (legacy id '{{Id}}') to a matter number because the matter could not be found.""");
			return Output;
		}
	}
}
