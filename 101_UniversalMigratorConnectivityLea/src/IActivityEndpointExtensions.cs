/*
 * Builds a date-range walker that pages activities from the endpoint by date window, with each
 * activity identified by its FeeGUID.
 */
using System;
using System.Net.Http;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IActivityEndpointExtensions
{
	/// <summary>
	/// Each page request passes its From/Till bounds and cancellation token straight to the
	/// endpoint's GetPageAsync.
	/// </summary>
	public static ConcurrentDateRangeWalker<ActivityJson> GetQuery(this IActivityEndpoint This)
		=> new ConcurrentDateRangeWalker<ActivityJson, string>
		{
			GetId = (x)=> x.FeeGUID,
			GetPageAsync = async x => new()
			{
				Values = await This.GetPageAsync(x.Page.From, x.Page.Till, x.Token),
			},
		};
}
