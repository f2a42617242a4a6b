/*
 * Asks the Drive API for the shared drives visible with domain administrator access, requesting
 * all fields, and reports the outcome as one result object.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Extract.GoogleDrive.Agents;

namespace UniversalMigrator.Extract.GoogleDrive
{
	/// <summary>
	/// Summary: Retrieves all Shared Drives from an organization via Google Drive.
	/// </summary>
	internal class Return_Drives_FromOrganization_Agent : Return_Agent<Return_Drives_FromOrganization>
	{
		protected async override IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
		{
			// Stays null when the query throws, so a consumer can tell a failed call from an empty
			// list of drives.
			ImmutableArray<DriveJson>? Results =
				default;

			Exception?
				Exception =
					default;

			try
			{
				// ToListAsync reads the whole sequence before the array is built, so a failure
				// partway through discards any drives already read.
				Results =
					(
						await ApiClient.DriveQuery.GetQuery
						(
							new ArgRequest[]
							{
								ArgRequests.AllFields,
								ArgRequests.UseDomainAdminAccess(true)
							}
						)
						.ToListAsync(Token)
						.DefaultAwait()
					)
					.ToImmutableArray();
			}
			catch (Exception Where)
			{
				// Every exception, including cancellation through Token, is stored here rather
				// than thrown.
				Exception =
					Where;
			};

			// Exactly one result is yielded, carrying the array or the exception.
			yield return
				new Return_Drives_FromOrganization_Results()
				{
					Success =
						Results,
					Error =
						Exception
				};
		}
	}
}
