using System.Linq;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents
{
	internal static class AgentHelpers
	{
		/// <summary>
		/// Uses the first non-null value for timestamps; a null or empty list leaves the frame
		/// unchanged.
		/// </summary>
		public static Frame<T> WithMeta<T>(this Frame<T> This, params IJsonBase?[]? Values) where T : Packet, new()
		{
			var x = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();
			return This.WithMeta(x);
		}
		public static Frame<T> WithMeta<T>(this Frame<T> This, IJsonBase? Value) where T : Packet, new()
		{
#pragma warning disable format
			var result = This;
			// A null frame or value passes through untouched, so this can be chained without
			// checks.
			if (This is not null && Value is not null)
			{
				var x = Value;
				This.Original.Created.At = x.Created_At;
				This.Original.Updated.At = x.Updated_At;
			}
			return result;
#pragma warning restore format
		}
	}
}
