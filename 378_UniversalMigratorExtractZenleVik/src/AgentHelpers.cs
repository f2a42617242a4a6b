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
		/// <summary>
		/// A frame of the packet with the source record's JSON as its content.
		/// </summary>
		public static Frame<T> WithContent<T>(this T This, object? Input) where T : Packet, new()
		{
			var result = new Frame<T> { Original = This };
			result.Source.Content = ConfiguredJsonSerializers.Default.Serialize(Input);
			return result;
		}

		public static Frame<T> WithViewUrl<T>(this Frame<T> This, string? Url) where T : Packet, new()
		{
			This.Source.View_Url = Url;
			return This;
		}

		/// <summary>
		/// A frame of the packet when the packet is valid, else null.
		/// </summary>
		public static Frame<T> CreateIfValid<T>(this T This) where T : Packet, new()
			=> new Frame<T> { Original = This }.CreateIfValid();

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
