/*
 * Reads and writes EmailDirection as the JSON strings "I" and "O".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public class EmailDirectionConverter : JsonConverter<EmailDirection>
    {
        public static string ConvertFromValue(EmailDirection Value)
        {
            // Every value other than Inbound is written as "O".
            switch (Value)
            {
                default : return "O";;
                case EmailDirection.Inbound : return "I";;
            }
        }

        public static EmailDirection ConvertFromString(string Value)
        {
            // Only an exact "I" after AsText reads as Inbound. The comparison is ordinal, so "i",
            // "O" or any other text reads as Outbound.
            if (!Value.AsText().Equals("I"))
            {
                return EmailDirection.Outbound;
            }
            return EmailDirection.Inbound;
        }

        public override EmailDirection Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return ConvertFromString(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, EmailDirection value, JsonSerializerOptions options)
        {
            var str = ConvertFromValue(value);
            writer.WriteStringValue(str);
        }
    }
}
