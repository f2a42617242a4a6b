/*
 * Maps one address from the service's JSON, binding each property to its exact JSON key, and adds
 * a short debugger summary on top of the base record's.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus
{
	public record AddressJson
	:	DisplayRecord
	{
		[JsonPropertyName("Type")]
		public AddressJsonType Type { get; init; }

		[JsonPropertyName("Is_Primary")]
		public bool Is_Primary { get; init; }

		[JsonPropertyName("Street")]
		public string Street { get; init; }

		[JsonPropertyName("Street2")]
		public string Street2 { get; init; }

		[JsonPropertyName("City")]
		public string City { get; init; }

		[JsonPropertyName("State")]
		public string State { get; init; }

		[JsonPropertyName("Zip")]
		public string Zip { get; init; }

		[JsonPropertyName("Country")]
		public string Country { get; init; }

		/// <summary>
		/// The summary shows only Type, Street and the primary flag; Street2, City, State, Zip and
		/// Country are left out.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Data.Add(Street)
				.Status.IsPrimary(Is_Primary)
			;
		}
	}
}
