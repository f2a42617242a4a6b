/*
 * Reads a JSON array of raw document fields and turns it into a dictionary of typed fields keyed
 * by field name, ignoring case. Each raw entry's kind picks a typed record and a helper that
 * extracts its value. The helpers chain: date-only values go through date-time parsing, which goes
 * through string reading. Absent or unreadable values become null instead of failing, but an
 * unknown kind throws. Writing ignores the passed options and hands the dictionary to a shared
 * serializer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DocuWare
{
	/// <summary>
	/// Converts the <see cref="DocumentFileJsonField"/> object to and from JSON.
	/// </summary>
	internal class DocumentFileJsonFieldJsonConverter :
		JsonConverter<ImmutableDictionary<string, DocumentFileJsonField>>
	{
		/// <inheritdoc />
		public override ImmutableDictionary<string, DocumentFileJsonField> Read(
			    ref Utf8JsonReader reader,
		    Type typeToConvert,
		    JsonSerializerOptions options)
		{
			// Stays null when the JSON holds null instead of an array, so the property ends up
			// null, not empty.
			ImmutableDictionary<string, DocumentFileJsonField> downstream = null;
			ImmutableArray<RawDocumentFileJsonField>? raw =
				ConfiguredJsonSerializers.NamedEnums.Deserialize<ImmutableArray<RawDocumentFileJsonField>?>(
					ref reader);

			if (raw.HasValue)
			{
				List<DocumentFileJsonField> parsed = new List<DocumentFileJsonField>();
				
				foreach (RawDocumentFileJsonField field in raw.Value)
				{
					// Memo and String both give string fields, and KeyWords keeps the raw JSON
					// element as an object. Any other kind throws NotImplementedException.
					DocumentFileJsonField instance =
						field.ItemElementName switch
						{
							RawDocumentFileJsonFieldKind.Int =>
								new LongDocumentFileJsonField()
								{ Value = GetLongValue(field) },

							RawDocumentFileJsonFieldKind.DateTime =>
								new DateTimeDocumentFileJsonField()
								{ Value = GetDateTimeValue(field) },

							RawDocumentFileJsonFieldKind.Date =>
								new DateOnlyDocumentFileJsonField()
								{ Value = GetDateOnlyValue(field) },

							RawDocumentFileJsonFieldKind.String =>
								new StringDocumentFileJsonField()
								{
									Value =
										GetStringValue(field)
								},
							RawDocumentFileJsonFieldKind.Memo =>
								new StringDocumentFileJsonField()
								{
									Value = 
									GetStringValue(field)
								},
							
							RawDocumentFileJsonFieldKind.KeyWords =>
								new ObjectDocumentFileJsonField()
								{
									Value =
										GetItemValue(field)
										!
								},
							
							_ =>
								throw new NotImplementedException()
						};

					// The switch only sets Value, so the shared metadata is copied from the raw
					// entry in this second step.
					instance = instance with
					{
						FieldLabel = field.FieldLabel,
						FieldName = field.FieldName,
						ReadOnly = field.ReadOnly,
						SystemField = field.SystemField,
						JsonExtensionData = field.JsonExtensionData
					};
					
					parsed.Add(instance);
				}

				// Keys ignore case, so names such as Status and STATUS count as the same key.
				downstream =
					parsed.ToImmutableDictionary(
						keySelector: 
						x => x.FieldName.Coalesce()
						,
						keyComparer: StringComparer.InvariantCultureIgnoreCase);
			}

			return downstream;
		}

		private DateOnly? GetDateOnlyValue(RawDocumentFileJsonField Value)
		{
			DateOnly? downstream = null;
			DateTimeOffset? raw = GetDateTimeValue(Value);

			if (raw.HasValue)
			{
				DateTimeOffset parsed = raw.GetValueOrDefault();
				
				// Date keeps the calendar day in the value's own offset and drops the time of day.
				downstream = parsed.Date.ToDateOnly();
			}
			
			return downstream;
		}

		private DateTimeOffset? GetDateTimeValue(RawDocumentFileJsonField Value)
		{
			DateTimeOffset? downstream = null;
			string raw = GetStringValue(Value);
			DateTimeOffset parsed;
			
			// A missing string, or one the epoch format cannot parse, gives null instead of an
			// exception.
			if (raw is not null &&
			    EpochJsonDateFormat.TryParse(
				    input: raw,
				    result: out parsed))
			{
				downstream = parsed;
			}
			
			return downstream;
		}

		private JsonElement? GetItemValue(RawDocumentFileJsonField Value)
		{
			JsonElement? downstream = null;

			if(Value.IsNull is false)
				downstream = Value.Item;
			
			return downstream;
		}

		private string GetStringValue(RawDocumentFileJsonField Value)
		{
			string downstream = null;

			if (Value.IsNull is false)
			{
				string raw = Value.Item.TryGetString();

				if (raw is not null)
					downstream = raw;
			}
			
			return downstream;
		}

		/// <summary>
		/// Only the IsNull flag and TryGetInt64 decide the result: a flagged null or an item that
		/// TryGetInt64 does not read as an integer both give null.
		/// </summary>
		private long? GetLongValue(RawDocumentFileJsonField Value)
		{
			long? downstream = null;

			if (Value.IsNull is false)
			{
				long? raw = Value.Item.TryGetInt64();

				if (raw is not null)
				{
					long parsed = raw.GetValueOrDefault();
					
					downstream = parsed;
				}
			}
			
			return downstream;
		}

		/// <inheritdoc />
		public override void Write(
			Utf8JsonWriter writer, 
			ImmutableDictionary<string, DocumentFileJsonField> value,
			JsonSerializerOptions options) =>
				ConfiguredJsonSerializers.NamedEnums.Serialize(
					writer, 
					value);
	}
}
