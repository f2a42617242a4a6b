/*
 * Holds five UTF-8 strings in one masked byte array, unmasks the whole array once in the static
 * constructor, and returns each string by a fixed offset and length. Each accessor checks its
 * cache slot first and decodes only when that slot is empty, so later calls reuse the stored
 * string. The static constructor runs before any accessor body, so accessors read only unmasked
 * bytes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.InteropServices;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SuppressMessage(@"naming", @"MA0049:Type name should not match containing namespace", Justification = @"it's generated code")]
    [SuppressMessage(@"design", @"MA0018:Do not declare static members on generic types", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_code_smell", @"S2344:Enumeration type names should not have ""Flags"" or ""Enum"" suffixes", Justification = @"it's generated code")]
    [SuppressMessage(@"major_bug", @"S2966:Uninitialized variables should not be passed to ""ref"" or ""out"" parameters", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_bug", @"S2365:Properties should not make collection or array copies", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_code_smell", @"S3898:Value types should implement ""IEquatable<T>""", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_code_smell", @"S3011:Reflection should not be used to increase accessibility of classes, methods, or fields", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_code_smell", @"S2342:Enumeration types should comply with a naming convention", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_code_smell", @"S1939:Inheritance list should not be redundant", Justification = @"it's generated code")]
    [SuppressMessage(@"major_code_smell", @"S3604:Member initializer values should not be redundant", Justification = @"it's generated code")]
    [SuppressMessage(@"minor_bug", @"S3994:URI Parameters should not be strings", Justification = @"it's generated code")]
    [SuppressMessage(@"major_code_smell", @"S1210:""Equals"" and the comparison operators should be overridden when implementing ""IComparable""", Justification = @"it's generated code")]
    internal class StringTable
    {
        // Stored masked and rewritten in place by the static constructor, so after type
        // initialization it holds plain UTF-8 and must not be unmasked a second time.
        internal static byte[] EncodedBytes = { 209,208,136,209,142,146,140,214,146,222,140,129,239,201,215,209,219,215,212,245,209,220,221,201,219,220,222,145,139,151,
 207,132,247,171,245,244,191,190,163,191,178,172,178,177,180,177,164,180,172,161,169,169,164,175,171,189,191,163,166,171,166,167,166,163,196,218,217,199,
 220,223,194,220,212,210,208,137,146,147,148,150,192,212,215,158,151,139,148,136,144,221,147,158,155,216,154,154,190,174,184,168,170,226,188,161,183,176,
 237,177,170,178,183,234,180,180,172,188,174,190,184,240,162,191,165,162,251,167,184,160,89,4,90,76,66,74,77,94,71,80,15,69,73,80,74,73,85,90,
 92,22,72,7,18,9,28,1,31,95,70,71,26,13,36,63,38,59,32,70,98,126,118,98,108,109,99,117,42,125,44,47,54,124,
 102,122,82,114,102,118,96,112,114,60,63};
        // One slot per accessor, indexes 0 to 4, where null means that string has not been decoded
        // yet.
        internal static string[] CachedStrings = new string[5]; // strings
        // Reads count bytes from offset as UTF-8 and stores the result in the slot at index before
        // returning it, so each accessor's slot index and byte range must stay paired.
        static string Decode(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            CachedStrings[index] = text;
            return text;
        }
        static StringTable()
        {
            for (int x = 0; x < EncodedBytes.Length; x++)
            {
                // Each byte is XORed with its own position and with 170, and the byte cast keeps
                // only the low eight bits.
                EncodedBytes[x] = (byte)(EncodedBytes[x] ^ x ^ 170);
            }
        }
        public static string FirstText()
        {
            // The ranges sit back to back: 0+36=36, 36+26=62, 62+13=75, 75+107=182, 182+9=191, so
            // the five strings cover bytes 0 through 190.
            return CachedStrings[0] ?? Decode(0, 0, 36);
        }
        public static string BuildDateText()
        {
            // InternalAssemblyInfo parses this with invariant culture, so the text must be in a
            // form DateTimeOffset.Parse accepts.
            return CachedStrings[1] ?? Decode(1, 36, 26);
        }
        public static string VersionText()
        {
            return CachedStrings[2] ?? Decode(2, 62, 13);
        }
        public static string InstallerUrl()
        {
            return CachedStrings[3] ?? Decode(3, 75, 107);
        }
        public static string UninstallKeyName()
        {
            // The launcher looks up this name in each uninstaller registry entry.
            return CachedStrings[4] ?? Decode(4, 182, 9);
        }
    }
}
