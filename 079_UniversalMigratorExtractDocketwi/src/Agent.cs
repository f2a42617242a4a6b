/*
 * Base class for extractor agents that stream every legacy row of type TData and hand it on
 * through QueryExtractorAgent. Subclasses get the legacy database and the resolved target time
 * zone as required init-only properties, readable only from derived code. The static helpers
 * normalize one custom field value each and return it paired with its unchanged Id. Each helper
 * turns null into an empty string; where the text parses as the field's type, it is re-rendered
 * through CustomFieldValuePacket.StringValue, and otherwise the original text passes through as
 * is.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise
{
	internal abstract class Agent<TData, TOptions>
		: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		
		public required LegacyDatabase LegacyDb { protected get; init; }

		public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

		/// <summary>
		/// Reads rows by type from LegacyDb, so the agent's item stream is whatever the legacy
		/// reader registered for TData yields.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
		{
			return LegacyDb.ListAsync<TData>(Token);
		}

		protected static string Serialize<T>(T Input)
		{
			return System.Text.Json.ConfiguredJsonSerializers.Default.Serialize(Input);
		}

		/// <summary>
		/// bool.TryParse ignores case, so "TRUE" and "true" both become the packet form of true;
		/// text such as "yes" does not parse and is returned unchanged.
		/// </summary>
		protected static (string Id, string Value) GetCustomFieldValue_CheckBox(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			if (Value.IsNotBlank())
			{
				if(bool.TryParse(Value, out var boolValue))
				{
					Value = CustomFieldValuePacket.StringValue(boolValue);
				}
				else if(Value == "'")
				{
					Value.Ignore();
				}
			}
			return (Id, Value);
		}

		protected static (string Id, string Value) GetCustomFieldValue_TextLine(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			return (Id, Value);
		}

		/// <summary>
		/// Only text that parses as a long and matches a key in Countries.ById is swapped for that
		/// country's Name; an unknown id or non-numeric text is kept as given.
		/// </summary>
		protected static (string Id, string Value) GetCustomFieldValue_Country(string Id, string Value, CountryCache Countries)
		{
			if (Value == null)
			{
				Value = "";
			}
			if (Value.Parse().AsLong().TryGetValue() is long countryId
				&& Countries.ById.TryGetValue(countryId) is Country country)
			{
    			Value = country.Name;
			}
			return (Id, Value);
		}

		protected static (string Id, string Value) GetCustomFieldValue_Integer(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			if (Value.IsNotBlank())
			{
				if (int.TryParse(Value, out var intValue))
				{
					Value = CustomFieldValuePacket.StringValue(intValue);
				}	
				else if (Value == "'")
				{
					Value.Ignore();
				}
			}
			return (Id, Value);
		}

		protected static (string Id, string Value) GetCustomFieldValue_Money(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			if(Value.IsNotBlank())
			{
				if (decimal.TryParse(Value, out var decimalValue))
				{
					Value = CustomFieldValuePacket.StringValue(decimalValue);
				}	
				else if (Value == "'")
				{
					Value.Ignore();
				}
			}
			return (Id, Value);
		}

		protected static (string Id, string Value) GetCustomFieldValue_Number(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			if (Value.IsNotBlank())
			{
				if (double.TryParse(Value, out var doubleValue))
				{
					Value = CustomFieldValuePacket.StringValue(doubleValue);
				}	
				else if (Value == "'")
				{
					Value.Ignore();
				}
			}
			return (Id, Value);
		}

		protected static (string Id, string Value) GetCustomFieldValue_ContactPacket(string Id, string Value)
		{
			if (Value == null)
			{
				Value = "";
			}
			return (Id, Value);
		}

		/// <summary>
		/// A non-blank Format is tried first as an exact invariant-culture pattern, and if that
		/// fails, or Format is blank, the general DateOnly.TryParse is used; for example, with
		/// Format "dd/MM/yyyy" the text "03/04/2021" becomes 3 April 2021.
		/// </summary>
		protected static (string Id, string Value) GetCustomFieldValue_Date(string Id, string Value, string? Format = null)
		{
			if (Value == null)
			{
				Value = "";
			}
			if (Value.IsNotBlank() // Filter empty Strings.
				&& (Format.IsNotBlank() && System.DateOnly.TryParseExact(Value, Format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var dateOnly)
					|| System.DateOnly.TryParse(Value, out dateOnly)))
			{
				Value = CustomFieldValuePacket.StringValue(dateOnly);
			}
			return (Id, Value);
		}

		/// <summary>
		/// Prefixes the numeric office id with "Office" through Frame.PrefixId, giving the id form
		/// agents use when referring to offices.
		/// </summary>
		protected static string? GetOfficeId(long? Id)
		{
			return Frame.PrefixId("Office", Id);
		}		

	}

}
