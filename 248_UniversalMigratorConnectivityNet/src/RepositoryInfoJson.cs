/*
 * Shapes of the repository info JSON: the top record with name, billing code, organization and
 * settings, plus the two nested records, each adding its key fields to the debugger display.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record RepositoryInfoJson : JsonRecord<string>
	{
		/// <summary>
		/// The JSON property Guid maps onto the inherited Id, which reads and writes through the
		/// base property.
		/// </summary>
		[System.Text.Json.Serialization.JsonPropertyName("Guid")]
		public override string Id { get => base.Id; init => base.Id = value; }
		public string Name { get; init; }
		public string BillingCode { get; init; }
		public RepositoryInfoJsonOrganization Organization { get; init; }
		public RepositoryInfoJsonSettings Settings { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
		}
	}

	public record RepositoryInfoJsonSettings : JsonRecord
	{
		/// <summary>
		/// Stays false when the JSON omits the field.
		/// </summary>
		public bool AllowLargeFiles { get; init; }
	}

	public record RepositoryInfoJsonOrganization : JsonRecord
	{
		public string Name { get; init; }
		public string ContactName { get; init; }
		public string Email { get; init; }
		public string Phone { get; init; }
		public string Address { get; init; }
		public string City { get; init; }
		public string State { get; init; }
		public string Zip { get; init; }
		public string Country { get; init; }
		/// <summary>
		/// Nullable so a missing or null industry stays null instead of becoming zero.
		/// </summary>
		public long? Industry { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Shows the organization name as data and the contact name and email as postfix.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ContactName, Email);
		}
	}
}
