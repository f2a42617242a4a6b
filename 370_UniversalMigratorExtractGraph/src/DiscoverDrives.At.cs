/*
 * Discovers Microsoft Graph drives for a set of include scopes. Each scope becomes a stream of
 * DiscoverDriveResult records, and each record holds either a drive or the exception raised while
 * fetching it. The public entry drops null scopes and hands one stream per scope to
 * EnumerableExtensions.MergeAsync. The single-scope overload picks a private overload from the
 * scope's runtime type. Each private overload calls the Graph client, keeps any exception instead
 * of throwing it, and turns the outcome into records with GetResult or GetResults. The "for all"
 * scopes first list groups, sites or users, then reuse the by-id overloads for each one, and every
 * record leaves with Source set to the caller's scope.
 */
using Microsoft.Graph;
using Microsoft.Graph.Drives.Item;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Logging;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph
{
    internal static class DiscoverDrives
    {
        /// <summary>
        /// Entry point for many scopes. A null sequence or null entries add nothing, so an empty or
        /// all-null input gives an empty stream. Each remaining scope becomes its own lazy stream,
        /// and MergeAsync receives those streams plus a delegate that returns
        /// AgentConcurrency.WebRequests.
        /// </summary>
        public static IAsyncEnumerable<DiscoverDriveResult> DiscoverDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                         IEnumerable<Include_Content>? Scopes,
                                                                                         CancellationToken Token)
        {
            return EnumerableExtensions.MergeAsync(Scopes.EmptyIfNull()
                                                         .WhereIsNotNull()
                                                         .Select(x => DiscoverDrivesFromScopeAsync(ApiClient,
                                                                                                   x,
                                                                                                   Token)),
                                                   () => AgentConcurrency.WebRequests);
        }

        /// <summary>
        /// Handles one scope and sends it to the matching private overload by pattern matching. A
        /// null scope yields nothing. A scope type not listed in the switch falls to
        /// AsyncEnumerable.Empty, so it yields nothing and raises no error.
        /// </summary>
        public static async IAsyncEnumerable<DiscoverDriveResult> DiscoverDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                               Include_Content? Scope,
                                                                                               [EnumeratorCancellation]
                                                                                               CancellationToken Token)
        {
            if (Scope is not null)
            {
                var query = Scope switch
                {
                    Include_Folders_ById m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ByGroupId m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ById m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_BySiteId m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ByUserId m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ForMe m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ForOrganization m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ForAllGroups m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ForAllSites m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    Include_Drives_ForAllUsers m => GetDrivesFromScopeAsync(ApiClient, m, Token),
                    _ => AsyncEnumerable.Empty<DiscoverDriveResult>()
                };

                // Every record is rewritten so that Source is the scope passed in here. Records
                // built by the "for all" overloads for sub-scopes such as a single group therefore
                // reach the caller tagged with the caller's own scope object. The with expression
                // copies the record rather than changing the yielded instance.
                await foreach (var i in query.ConfigureAwait(false))
                {
                    yield return i with { Source = Scope };
                }
            }
        }

        /// <summary>
        /// Builds one record from the scope, an optional error and an optional drive. Callers pass
        /// either an error with a null drive, or a null error with a drive. The single-drive
        /// lookups can also pass both as null when the client call returns null without throwing.
        /// </summary>
        private static DiscoverDriveResult GetResult(Include_Content Filter,
                                                     Exception? Error,
                                                     Microsoft.Graph.Models.Drive? tret)
        {
            var x = new DiscoverDriveResult
            {
                Source = Filter,
                Error = Error,
                Result = tret
            };
            return x;
        }
        /// <summary>
        /// Turns a listing outcome into records. An error gives exactly one record with a null
        /// Result. Otherwise there is one record per drive, and a null list gives none. For
        /// example, a failed group listing yields one error record, while a successful listing of 3
        /// drives yields 3 records with Error null.
        /// </summary>
        private static IEnumerable<DiscoverDriveResult> GetResults(Include_Content Filter,
                                                                   Exception? Error,
                                                                   IEnumerable<Microsoft.Graph.Models.Drive>? Query)
        {
            if (Error != null)
            {
                DiscoverDriveResult i = GetResult(Filter,
                                                  Error,
                                                  tret: null);
                yield return i;
            }
            else
            {
                foreach (var i in Query.EmptyIfNull())
                {
                    DiscoverDriveResult x = GetResult(Filter,
                                                      Error,
                                                      tret: i);
                    yield return x;
                }
            }
        }

        #region Folders

        /// <summary>
        /// Both Folder_Id and Drive_Id must be non-null and not blank, or nothing is yielded. Only
        /// Drive_Id is used for the request, and the result is the whole drive, so Folder_Id only
        /// serves as part of the guard here.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Folders_ById Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            if (Filter.Folder_Id is not null &&
                Filter.Drive_Id is not null &&
                Filter.Folder_Id.IsNotBlank() &&
                Filter.Drive_Id.IsNotBlank())
            {
                Microsoft.Graph.Models.Drive? q = null;
                Exception? e = null;
                // The call runs inside try/catch and the record is yielded after it, because C#
                // does not allow yield return inside a try block that has a catch clause. Catching
                // Exception also catches OperationCanceledException, so a cancelled Token shows up
                // as an error record instead of ending the stream with an exception.
                try
                {
                    q = await ApiClient.Client.Drives[Filter.Drive_Id].GetAsync(cancellationToken: Token)
                                                                       .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    e = Ex;
                }

                // Exactly one record comes out when the guard passes: the fetched drive, or the
                // captured exception.
                DiscoverDriveResult i = GetResult(Filter: Filter,
                                                  Error: e,
                                                  tret: q);
                yield return i;
            }
        }

        #endregion

        #region Groups

        /// <summary>
        /// Lists the drives of one group. A null or blank Group_Id yields nothing. The "all groups"
        /// overload depends on this, because groups whose Id is null are skipped quietly.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ByGroupId Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            if (Filter.Group_Id is not null &&
                Filter.Group_Id.IsNotBlank())
            {
                List<Microsoft.Graph.Models.Drive>? q = null;
                Exception? e = null;

                try
                {
                    // ToListAsync collects every page before anything is yielded. If a later page
                    // fails, the drives already read are dropped and only the single error record
                    // from GetResults comes out.
                    q = await ApiClient.Client.Groups[Filter.Group_Id]
                                              .Drives.ListAsync(Token)
                                              .ToListAsync(Token)
                                              .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    e = Ex;
                }

                foreach (var i in GetResults(Filter: Filter,
                                             Error: e,
                                             Query: q))
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Fetches one drive by Drive_Id. It uses the same single-request, single-record pattern as
        /// the folder scope, but with a guard only on Drive_Id.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ById Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            if (Filter.Drive_Id is not null &&
                Filter.Drive_Id.IsNotBlank())
            {
                Microsoft.Graph.Models.Drive? q = null;
                Exception? e = null;
                try
                {
                    q = await ApiClient.Client.Drives[Filter.Drive_Id].GetAsync(cancellationToken: Token)
                                                                      .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    e = Ex;
                }

                DiscoverDriveResult i = GetResult(Filter: Filter,
                                                  Error: e,
                                                  tret: q);
                yield return i;
            }
        }

        /// <summary>
        /// Lists the drives of one site. Unlike the group and user overloads, the guard checks only
        /// for null, so a blank Site_Id still reaches the Graph client. Any failure it causes
        /// becomes an error record.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_BySiteId Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            if (Filter.Site_Id is not null)
            {
                List<Microsoft.Graph.Models.Drive>? q = null;
                Exception? e = null;

                try
                {

                    // The whole listing is buffered before results are produced, so one failed
                    // page turns the site into a single error record.
                    q = await ApiClient.Client.Sites[Filter.Site_Id].Drives
                                                                    .ListAsync(Token)
                                                                    .ToListAsync(Token)
                                                                    .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    e = Ex;
                }

                foreach (var i in GetResults(Filter: Filter,
                                             Error: e,
                                             Query: q))
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Lists the drives of one user. A null or blank User_Id yields nothing, which is how users
        /// without an Id are skipped by the "all users" overload.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ByUserId Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            if (Filter.User_Id is not null &&
                Filter.User_Id.IsNotBlank())
            {
                List<Microsoft.Graph.Models.Drive>? q = null;
                Exception? e = null;

                try
                {

                    q = await ApiClient.Client.Users[Filter.User_Id].Drives
                                                                    .ListAsync(Token)
                                                                    .ToListAsync(Token)
                                                                    .DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    e = Ex;
                }

                foreach (var i in GetResults(Filter: Filter,
                                             Error: e,
                                             Query: q))
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Lists the drives at the root drives collection of the client, with no identifier to
        /// check. Either a failure record or one record per drive is produced.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ForOrganization Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            List<Microsoft.Graph.Models.Drive>? q = null;
            Exception? e = null;
            try
            {
                q = await ApiClient.Client.Drives.ListAsync(Token)
                                                 .ToListAsync(Token)
                                                 .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                e = Ex;
            }

            foreach (var i in GetResults(Filter: Filter,
                                         Error: e,
                                         Query: q))
            {
                yield return i;
            }
        }

        /// <summary>
        /// Lists the drives of the signed-in identity through the Me endpoint. It uses the same
        /// buffer-then-convert pattern, and has no precondition.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ForMe Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            List<Microsoft.Graph.Models.Drive>? q = null;
            Exception? e = null;

            try
            {

                q = await ApiClient.Client.Me.Drives.ListAsync(Token)
                                                    .ToListAsync(Token)
                                                    .DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                e = Ex;
            }

            foreach (var i in GetResults(Filter: Filter,
                                         Error: e,
                                         Query: q))
            {
                yield return i;
            }
        }

        /// <summary>
        /// Enumerates every group and then the drives of each one. If the group listing fails, one
        /// error record is yielded and no group is visited.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ForAllGroups Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            List<Microsoft.Graph.Models.Group>? q = null;
            Exception? e = null;
            try
            {
                q = await ApiClient.Client.Groups.ListAsync(Token)
                                                 .ToListAsync(Token);
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                e = Ex;
            }

            if (e is not null)
            {
                yield return GetResult(Filter,Error:e,tret:null);
            }
            else
            {
                // Each group becomes an Include_Drives_ByGroupId filter, and the list is
                // materialised before any drive request starts. Groups are then visited one at a
                // time, in listing order.
                var gs = q.EmptyIfNull().Select(x => new Include_Drives_ByGroupId { Group_Id = x.Id }).ToList();
                foreach (var i in gs)
                {
                    // A failure for one group becomes an error record from the group overload and
                    // does not stop the loop. For example, with groups A, B and C where B fails,
                    // the output is A's drives, one error record, then C's drives.
                    await foreach (var j in GetDrivesFromScopeAsync(ApiClient, i, Token))
                    {
                        // The nested result carries the synthetic by-group filter as Source. It is
                        // replaced here with the "all groups" filter, and the public overload
                        // later replaces it again with the caller's scope.
                        yield return j with { Source = Filter };
                    }
                }
            }
        }

        /// <summary>
        /// Enumerates every site through ApiClient.ListSitesAsync and then lists each site's drives
        /// in turn. A failed site listing gives a single error record and no drive requests.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ForAllSites Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            List<Microsoft.Graph.Models.Site>? q = null;
            Exception? e = null;
            try
            {
                q = await ApiClient.ListSitesAsync(Token).ToListAsync(Token);
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                e = Ex;
            }

            if (e is not null)
            {
                yield return GetResult(Filter, Error: e, tret: null);
            }
            else
            {
                // Sites with a null Id produce filters that the site overload skips. A blank Id is
                // not filtered out here or there.
                var gs = q.EmptyIfNull().Select(x => new Include_Drives_BySiteId { Site_Id = x.Id }).ToList();
                foreach(var i in gs)
                {
                    // The sites are processed in sequence inside this one stream. Per-site
                    // failures appear as error records among the successful drives rather than
                    // ending the enumeration.
                    await foreach (var j in GetDrivesFromScopeAsync(ApiClient, i, Token))
                    {
                        yield return j with { Source = Filter };
                    }
                }
            }
        }
        /// <summary>
        /// Enumerates every user and then the drives of each one. It follows the same
        /// list-then-expand pattern and the same error handling as the groups and sites overloads.
        /// </summary>
        private static async IAsyncEnumerable<DiscoverDriveResult> GetDrivesFromScopeAsync(ApiClient ApiClient,
                                                                                           Include_Drives_ForAllUsers Filter,
                                                                                           [EnumeratorCancellation]
                                                                                           CancellationToken Token)
        {
            List<Microsoft.Graph.Models.User>? q = null;
            Exception? e = null;
            try
            {
                q = await ApiClient.Client.Users.ListAsync(Token)
                                                 .ToListAsync(Token);
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                e = Ex;
            }
            if (e is not null)
            {
                yield return GetResult(Filter, Error: e, tret: null);
            }
            else
            {
                // Users are mapped to by-user filters and buffered first. Users with a null or
                // blank Id are dropped later by the by-user guard, so they add no records and no
                // errors.
                var us = q.EmptyIfNull().Select(x => new Include_Drives_ByUserId { User_Id = x.Id }).ToList();
                foreach (var user in us)
                {
                    await foreach (var rr in GetDrivesFromScopeAsync(ApiClient, user, Token))
                    {
                        // Source is set to the "all users" filter, so records from different users
                        // can only be told apart by the drive they hold, or by the error they
                        // carry.
                        yield return rr with { Source = Filter };
                    }
                }
            }
        }

        #endregion
    }
}
