/*
 * Holds one custom field value linked to a custom field definition, with the source's unmapped
 * fields kept as text in Properties. A value is valid only when the base packet, the definition
 * reference and a non-blank Value all pass. StringValue turns any input into the text form a value
 * is kept in. Dates and times become ISO 8601, numbers and booleans use the invariant culture,
 * strings pass through unchanged, and anything else falls back to interpolation.
 */
using System.Globalization;

namespace UniversalMigrator.Storage
{
	public class CustomFieldValuePacket
		: PolymorphicPacket, 
		IHasCustomFieldDefinitionId,
		IHasProperties
	{
		public CustomFieldDefinitionPacketId CustomFieldDefinition { get; set; } = new();
		public string Value { get; set; } = FrameGlobal.EmptyString;
		/// <summary>
		/// The source's fields that the model has no member for (see <see cref="PacketProperties"/>).
		/// </summary>
		public string Properties { get => properties; set => properties = value ?? FrameGlobal.EmptyString; }
		/// <summary>
		/// The Properties setter replaces a null assignment with the FrameGlobal.EmptyString
		/// default.
		/// </summary>
		private string properties = FrameGlobal.EmptyString;
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Value));
		}
		public override bool IsValid()
		{
			return (base.IsValid()
				&& CustomFieldDefinition.IsValid()
				&& Value.IsNotBlank());
		}
		/// <summary>
		/// The value that a source writes for a decimal system setting, and the value the store keeps
		/// for it. Their text is not in this repository: each gives its own name.
		/// </summary>
		public static string DecimalSystemValue_Legacy { get; } = nameof(DecimalSystemValue_Legacy);
		public static string DecimalSystemValue { get; } = nameof(DecimalSystemValue);
		public static string StringValue(object? Input)
		{
			string Output;
			switch (Input)
			{
				case DateTimeOffset Value:
				{
					Output = Value.Format().AsIso8601();
					break;
				}
				case DateTime Value:
				{
					Output = Value.Format().AsIso8601();
					break;
				}
				case DateOnly Value:
				{
					Output = Value.Format().AsIso8601();
					break;
				}
				case TimeOnly Value:
				{
					Output = Value.Format().AsIso8601();
					break;
				}
				// TimeSpan's parameterless ToString uses the constant format, which does not
				// depend on culture; for example, 1 day 2 h 3 min 4 s gives "1.02:03:04".
				case TimeSpan Value:
				{
					Output = Value.ToString();
					break;
				}
				case string Value:
				{
					Output = Value;
					break;
				}
				// Each case matches only the exact boxed type. A boxed byte or uint is not caught
				// by the int or short cases and falls to default.
				case long Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				case int Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				case short Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				// Invariant culture keeps the dot as the decimal separator, so 1234.5 gives
				// "1234.5" even under a culture that writes "1234,5".
				case double Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				case float Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				case decimal Value:
				{
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				case bool Value:
				{
					// This gives "True" or "False".
					Output = Value.ToString(CultureInfo.InvariantCulture);
					break;
				}
				default:
				{
					// A null Input interpolates to an empty string. Other types use their own
					// ToString, which may follow the current culture.
					Output = $"{Input}";
					break;
				}
			}
			return Output;
		}
	}
}
