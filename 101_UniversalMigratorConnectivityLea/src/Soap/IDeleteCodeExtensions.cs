/*
 * An IDeleteCode counts as active only when it is non-null and its DeleteCode is null or empty.
 */
using System;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap
{
	public static class IDeleteCodeExtensions
	{
		public static Boolean IsActive(this IDeleteCode This) => This is not null && (This.DeleteCode is null || This.DeleteCode == "");
	}
}
