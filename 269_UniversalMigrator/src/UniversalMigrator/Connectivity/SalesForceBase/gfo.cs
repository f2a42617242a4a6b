/*
 * Normalizes record ids read from JSON to 18 characters and splits an id into fixed-position
 * parts. The converter expands 15-character strings through GetLongId and writes values unchanged.
 * Each Get/TryGet pair shares one internal method. Both return null for a blank id and the
 * substring for a valid length, but Get throws InvalidOperationException on any other length while
 * TryGet returns null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class SalesforceIdConverter : JsonConverter<string>
{
    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var x = reader.GetString();
        // A null string fails this test and passes through as null; other lengths are left
        // unchanged.
        if (x?.Length == 15)
        {
            x = SalesForceId.GetLongId(x);
        }
        return x;
    }

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value);
    }
}

public static class SalesForceId
{
    public static string GetKeyPart(string Id)
    {
        return GetKeyPartInternal(Id, true);
    }
    public static string TryGetKeyPart(string Id)
    {
        return GetKeyPartInternal(Id, false);
    }
    public static string GetPodPart(string Id)
    {
        return GetPodPartInternal(Id, true);
    }
    public static string TryGetPodPart(string Id)
    {
        return GetPodPartInternal(Id, false);
    }
    public static string GetReservedPart(string Id)
    {
        return GetReservedPartInternal(Id, true);
    }
    public static string TryGetReservedPart(string Id)
    {
        return GetReservedPartInternal(Id, false);
    }
    public static string GetNumericPart(string Id)
    {
        return GetNumericPartInternal(Id, true);
    }
    public static string TryGetNumericPart(string Id)
    {
        return GetNumericPartInternal(Id, false);
    }
    public static string GetSuffixPart(string Id)
    {
        return GetSuffixPartInternal(Id, true);
    }
    public static string TryGetSuffixPart(string Id)
    {
        return GetSuffixPartInternal(Id, false);
    }
    private static string GetKeyPartInternal(string Id, bool ThrowOnInvalidKey)
    {
        // Positions are key 0-2, pod 3-4, reserved 5-6 and numeric 7-14, present in both the 15-
        // and 18-character forms.
        return Id switch
        {
            _ when Id.IsBlank() => null,
            string when Id.Length is 15 or 18 => Id.Substring(0, 3),
            _ when ThrowOnInvalidKey => throw ThrowInvalidIdLength(),
            _ => null
        };
    }
    private static string GetPodPartInternal(string Id, bool ThrowOnInvalidKey)
    {
        return Id switch
        {
            _ when Id.IsBlank() => null,
            string when Id.Length is 15 or 18 => Id.Substring(3, 2),
            _ when ThrowOnInvalidKey => throw ThrowInvalidIdLength(),
            _ => null
        };
    }
    private static string GetReservedPartInternal(string Id, bool ThrowOnInvalidKey)
    {
        return Id switch
        {
            _ when Id.IsBlank() => null,
            string when Id.Length is 15 or 18 => Id.Substring(5, 2),
            _ when ThrowOnInvalidKey => throw ThrowInvalidIdLength(),
            _ => null
        };
    }
    private static string GetNumericPartInternal(string Id, bool ThrowOnInvalidKey)
    {
        return Id switch
        {
            _ when Id.IsBlank() => null,
            string when Id.Length is 15 or 18 => Id.Substring(7, 8),
            _ when ThrowOnInvalidKey => throw ThrowInvalidIdLength(),
            _ => null
        };
    }
    private static string GetSuffixPartInternal(string Id, bool ThrowOnInvalidKey)
    {
        // Only the 18-character form has the three-character suffix, so a 15-character id is
        // treated as invalid here.
        return Id switch
        {
            _ when Id.IsBlank() => null,
            string when Id.Length is 18 => Id.Substring(Id.Length - 3),
            _ when ThrowOnInvalidKey => throw ThrowInvalidIdLength(),
            _ => null
        };
    }
    public static string GetLongId(string Input)
    {
        var x = (string)null;

        // 18-character input returns as is, 15 characters get three characters appended, empty
        // gives an empty string, and any other length throws; a null Input fails on Input.Length.
        if (Input.Length == 18) { x = Input; }
        else if (Input.Length == 15)
        {
            var lookup = "ABCDEFGHIJKLMNOPQRSTUVWXYZ012345";

            var Value = string.Empty;
            // Each of the three 5-character groups becomes one character: bit j is set when
            // character j is an uppercase letter, and the 0-31 result indexes the lookup table.
            // Example: the group "001Ab" sets only bit 3, giving 8 and "I"; a group of only
            // lowercase letters or digits gives "A".
            for (int i = 0; i < 3; i++)
            {
                var block = 0;
                for (int j = 0; j < 5; j++)
                {
                    var current = Input[i * 5 + j];
                    if (current is >= 'A' and <= 'Z') { block += 1 << j; }
                }
                Value += lookup.Substring(block, 1);
            }
            x = Input + Value;
        }
        else if (Input.Length == 0) { x = string.Empty; }
        else { ThrowInvalidIdLength(); }
        return x;
    }

    /// <summary>
    /// Throws itself; the Exception return type only lets callers use it in throw expressions
    /// inside the switch arms.
    /// </summary>
    [DoesNotReturn]
    private static Exception ThrowInvalidIdLength()
    {
        throw new InvalidOperationException("Length of Id should be 15 or 18");
    }
}
