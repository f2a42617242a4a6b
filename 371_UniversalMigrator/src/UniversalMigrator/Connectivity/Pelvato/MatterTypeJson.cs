/*
 * Immutable record for a matter type read from JSON, keyed by a string through JsonRecord<string>.
 * Every property is init-only, so its values are fixed once the object is built, and the debugger
 * view adds Name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MatterTypeJson : JsonRecord<string>
	{
		/// <summary>
		/// The null! initializer only silences the non-nullable warning, so if the JSON omits this
		/// field the string stays null.
		/// </summary>
		public string Type
		{
			get;
			init;
		} = null!;

		#pragma warning disable CA1819

		/// <summary>
		/// The Nullable wrapper lets an unset list stay null rather than become a default
		/// ImmutableArray, which throws when enumerated, so callers must check HasValue before use.
		/// </summary>
		public System.Nullable<System.Collections.Immutable.ImmutableArray<string>> Categories
		{
			get;
			init;
		}

		#pragma warning restore CA1819
		public System.Nullable<System.Collections.Immutable.ImmutableArray<string>> ExcludedLocationIds
		{
			get;
			init;
		}

		public long TypeCategory
		{
			get;
			init;
		}

		public string ReLine
		{
			get;
			init;
		} = null!;

		public string MatterDescription
		{
			get;
			init;
		} = null!;

		public string BillingType
		{
			get;
			init;
		} = null!;

		public decimal BillingAmount
		{
			get;
			init;
		}

		public decimal ContingencyAmount
		{
			get;
			init;
		}

		public string Name
		{
			get;
			init;
		} = null!;

		public string LocationId
		{
			get;
			init;
		} = null!;

		public string Description
		{
			get;
			init;
		} = null!;

		public long Index
		{
			get;
			init;
		}

		public bool IsDeleted
		{
			get;
			init;
		}

		public bool IsFromServer
		{
			get;
			init;
		}

		public string UserId
		{
			get;
			init;
		} = null!;

		public string UserName
		{
			get;
			init;
		} = null!;

		public string PublishId
		{
			get;
			init;
		} = null!;

		public System.Nullable<System.DateTime> PublishedAt
		{
			get;
			init;
		}

		public System.Nullable<System.DateTime> ValidFrom
		{
			get;
			init;
		}

		public System.Nullable<System.DateTime> ValidTo
		{
			get;
			init;
		}

		public string MatterTypeId
		{
			get;
			init;
		} = null!;

		/// <summary>
		/// Chains onto the base display so that Name is appended after whatever the base record
		/// shows.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
		}
	}
}
