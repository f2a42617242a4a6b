/*
 * Lists activity categories from one page fetched through the inherited ApiClient, with each
 * derived class supplying the page's relative URI. GetPageAsync deserializes the response straight
 * into a nullable array with no wrapper, and ListAsync streams that page's items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.FirmCentral;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// Activity categories of a practice
	/// </summary>
	public abstract class ActivityCategoryEndpoint<TJson> : Endpoint
		{
		protected abstract string GetPageRelativeUri();

		/// <summary>
		/// List all activity categories in a practice
		/// </summary>
		public async System.Collections.Generic.IAsyncEnumerable<TJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] System.Threading.CancellationToken Token = default)
			{
			// Only one request is made, and its result may have no value, so it goes through
			// EmptyIfNull before the loop.
			System.Nullable<System.Collections.Immutable.ImmutableArray<TJson>> OptionalPage = 
				await GetPageAsync(Token)
					.DefaultAwait();

			foreach (var item in OptionalPage.EmptyIfNull())
				{
				yield return item;
				}
			}


		public System.Threading.Tasks.Task<System.Nullable<System.Collections.Immutable.ImmutableArray<TJson>>> GetPageAsync(System.Threading.CancellationToken Token = default)
			=> this.ApiClient.GetJsonFromContactsAsync<System.Nullable<System.Collections.Immutable.ImmutableArray<TJson>>>(
				GetPageRelativeUri(), Token: Token);
		}
	}
