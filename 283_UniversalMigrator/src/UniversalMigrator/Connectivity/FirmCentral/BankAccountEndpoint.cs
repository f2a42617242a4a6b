/*
 * Lists bank accounts by deserializing one response directly into a nullable array, unlike the
 * invoice and payment lists, which unwrap a CollectionResponseJson envelope.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.FirmCentral.BankAccounts;
using UniversalMigrator.Connectivity.FirmCentral.Users;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// Get information about Bank Accounts
	/// </summary>
	public class BankAccountEndpoint : Endpoint
		{
		/// <summary>
		/// List resource
		/// </summary>
		public async System.Threading.Tasks.Task<ImmutableArray<BankAccountJson>?> ListAsync(System.Threading.CancellationToken Token = default)
			{
			const string cRelativeUrl = $"/v1/bank-accounts";
			// A missing result reaches callers unchanged as null.
			return
				await this.ApiClient
					.GetJsonFromContactsAsync<ImmutableArray<BankAccountJson>?>(cRelativeUrl, Token)
					.DefaultAwait();
			}
		}
	}
