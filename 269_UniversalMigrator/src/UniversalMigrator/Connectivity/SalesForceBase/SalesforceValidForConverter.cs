/*
 * Converts between a base64 JSON string and a set of bit indexes. Reading and writing use the same
 * bit order, so a set written out reads back unchanged.
 */
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class SalesforceValidForConverter : JsonConverter<ImmutableHashSet<int>>
{
    /// <summary>
    /// Each set bit i becomes index i. Bits are numbered most-significant first within each
    /// byte, so byte 0x05 gives {5, 7}. Null input returns null.
    /// </summary>
    public static ImmutableHashSet<int> FromBase64String(string Input)
    {
        var x = (ImmutableHashSet<int>)null;

        if (Input is string Base64String)
        {
            var values = new List<int>();
            var BitArray = new BitArray(Convert.FromBase64String(Base64String));
            for (int i = 0; i < BitArray.Length; i++)
            {
                // BitArray counts bits least-significant first, so the byte offset (i & ~7) is
                // kept and the position inside the byte is mirrored: BitArray positions 0 and 2 of
                // byte 0x05 are read at i = 7 and i = 5.
                if (BitArray[(i & ~7) | (7 - (i & 7))]) { values.Add(i); }
            }
            x = values.ToImmutableHashSet();
        }

        return x;
    }

    public static string ToBase64String(ImmutableHashSet<int> Input)
    {
        var x = (string)null;

        if (Input is ImmutableHashSet<int> Values)
        {
            // Sizes the array to the highest index plus one, but at least 24 bits (three bytes,
            // four base64 characters): an empty set becomes "AAAA" and {5, 7} becomes "BQAA".
            var base64length = Values.DefaultIfEmpty().Max() + 1;
            if (base64length < 24) { base64length = 24; }
            var BitArray = new BitArray(base64length);
            foreach (var item in Values)
            {
                BitArray[item] = true;
            }
            x = Convert.ToBase64String(BitArrayToByteArray(BitArray));
        }

        return x;
    }

    public override ImmutableHashSet<int> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var x = (ImmutableHashSet<int>)null;
        // Any token other than a string, including JSON null, yields null.
        if (reader.TokenType == JsonTokenType.String)
        {
            if (reader.GetString() is string Base64String)
            {
                x = FromBase64String(Base64String);
            }
        }
        return x;
    }

    public static byte[] BitArrayToByteArray(BitArray bits)
    {
        byte[] ret = new byte[(bits.Length + 7) / 8];
        for (int i = 0; i < bits.Length; ++i)
        {
            if (bits[i])
            {
                int byteIndex = i / 8;
                int bitIndex = i % 8;
                // Writes most-significant first to mirror the reader: index 5 gives 0x04 and index
                // 7 gives 0x01 in byte 0, together 0x05.
                ret[byteIndex] |= (byte)(0x80 >> bitIndex);
            }
        }
        return ret;
    }
    public override void Write(Utf8JsonWriter writer, ImmutableHashSet<int> Values, JsonSerializerOptions options)
    {
        var base64String = ToBase64String(Values);
        writer.WriteStringValue(base64String);
    }
}
