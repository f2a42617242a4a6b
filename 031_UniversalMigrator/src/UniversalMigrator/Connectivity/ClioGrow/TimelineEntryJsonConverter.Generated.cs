/*
 * Reads a timeline entry polymorphically. The whole JSON object is first buffered as a
 * JsonElement, a small probe record pulls out its Display_Type, and the same element is then
 * deserialized again as TimelineEntryJson<T> with the payload type that display type selects.
 * Types with no case fall back to an unknown payload. Writing serializes the value as its runtime
 * type.
 */
#nullable restore
namespace UniversalMigrator.Connectivity.ClioGrow
{
	internal class TimelineEntryJsonConverter
		: System.Text.Json.Serialization.JsonConverter<TimelineEntryJson>
	{
		public override TimelineEntryJson? Read(
				ref         System.Text.Json.Utf8JsonReader reader,
				System.Type typeToConvert,
				System.Text.Json.JsonSerializerOptions?         options
			)
		{
			// Buffering into a JsonElement consumes the reader once, so the same object can be
			// parsed twice: once for the discriminator and once for the full entry.
			var _TimelineEntry
				= System.Text.Json.JsonSerializer.Deserialize<
					System.Text.Json.JsonElement
				>(
					ref reader,
					options
				);

			TimelineEntryJson? mby_TimelineEntry;
			// The probe binds only the discriminator; if it deserializes to null, the ?. yields a
			// null switch value, which matches no case and lands in default.
			switch (System.Text.Json.JsonSerializer.Deserialize<
				TimelineEntryJsonConverterData
			>(_TimelineEntry, options)?.Display_Type)
			{
				// Each case repeats the same call with a different payload type, so a new display
				// type needs both a TimelineEntryJsonType member and a matching case here.
				case
					TimelineEntryJsonType.Note
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							NoteTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Email
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							EmailTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Calendar
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							CalendarTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Activity
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							ActivityTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Task
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							TaskTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Form
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							FormTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Document
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							DocumentTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				case
					TimelineEntryJsonType.Text_Message
					:
				mby_TimelineEntry
					= System.Text.Json.JsonSerializer.Deserialize<
						TimelineEntryJson<
							TextMessageTimelineEntryJson
						>
					>(
						_TimelineEntry,
						options
					);
				break;
				// Unrecognized or null display types still produce an entry carrying
				// UnknownTimelineEntryJson rather than throwing, so one unfamiliar entry does not
				// stop the read.
				default:
					mby_TimelineEntry
						= System.Text.Json.JsonSerializer.Deserialize<
							TimelineEntryJson<
								UnknownTimelineEntryJson
							>
						>(
							_TimelineEntry,
							options
						);
				break;
			}
			// Null when the buffered element is JSON null, since each branch then deserializes to
			// null.
			return mby_TimelineEntry;
		}

		/// <summary>
		/// Serializes the value as its runtime type; the converter only decides the shape
		/// on read.
		/// </summary>
		public override void Write(System.Text.Json.Utf8JsonWriter writer,
									TimelineEntryJson? value,
									System.Text.Json.JsonSerializerOptions? options)
			=> System.Text.Json.JsonSerializer.Serialize(
				writer,
				value,
				value?.GetType() ?? typeof(TimelineEntryJson),
				options
			);
	} //end TimelineEntryJsonConverter

	/// <summary>
	/// Probe record used only to choose a branch in Read; it declares just the discriminator and
	/// object id.
	/// </summary>
	internal record TimelineEntryJsonConverterData
		: JsonBase
	{
		/// <summary>
		/// Its value decides which TimelineEntryJson&lt;T&gt; payload type Read deserializes the
		/// element into.
		/// </summary>
		public TimelineEntryJsonType Display_Type
		{
			get; init;
		}

		public long?
			Obj_Id
		{
			get; init;
		}
	} //end TimelineEntryJsonConverterData
} //end UniversalMigrator.Connectivity.ClioGrow
