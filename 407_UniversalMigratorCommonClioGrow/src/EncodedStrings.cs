/*
 * Keeps eight strings in one masked byte table, which the static constructor unmasks in place by
 * XORing each byte with its index and 170. Each accessor turns a fixed slice of the unmasked bytes
 * into a UTF-8 string on first call and stores it in the cache, so later calls return the stored
 * string. The runtime runs the static constructor before any accessor.
 */
using System.Resources;
using System.Runtime.InteropServices;
using Framework;

namespace UniversalMigrator.Common.ClioGrow
{
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
	internal class EncodedStrings	{
		/// <summary>
		/// Unmasked once and then only read; the slices are contiguous and cover all 154 bytes,
		/// ending with offset 149 and length 5.
		/// </summary>
		internal static byte[] data;

		/// <summary>
		/// One slot per accessor index; null means that string has not been decoded yet.
		/// </summary>
		internal static string[] cache;

		private static string Decode(int index, int offset, int length)
		{
			string value = global::System.Text.Encoding.UTF8.GetString(EncodedStrings.data, offset, length);
			// If two threads decode the same index together, each stores an equal string.
			EncodedStrings.cache[index] = value;
			return value;
		}

		public static string String0()
		{
			return EncodedStrings.cache[0] ?? EncodedStrings.Decode(0, 0, 23);
		}

		public static string String1()
		{
			// Offset 23 is where String0's slice ends, since String0 starts at 0 with length 23.
			return EncodedStrings.cache[1] ?? EncodedStrings.Decode(1, 23, 33);
		}

		public static string String2()
		{
			return EncodedStrings.cache[2] ?? EncodedStrings.Decode(2, 56, 31);
		}

		public static string String3()
		{
			return EncodedStrings.cache[3] ?? EncodedStrings.Decode(3, 87, 26);
		}

		public static string String4()
		{
			return EncodedStrings.cache[4] ?? EncodedStrings.Decode(4, 113, 13);
		}

		public static string String5()
		{
			return EncodedStrings.cache[5] ?? EncodedStrings.Decode(5, 126, 20);
		}

		public static string String6()
		{
			return EncodedStrings.cache[6] ?? EncodedStrings.Decode(6, 146, 3);
		}

		public static string String7()
		{
			return EncodedStrings.cache[7] ?? EncodedStrings.Decode(7, 149, 5);
		}

		static EncodedStrings()
		{
			EncodedStrings.cache = new string[8];
			EncodedStrings.data = new byte[]{
				209, 208, 136, 238, 142, 146, 140, 214, 146, 222, 140, 129, 240, 150, 132, 152, 154, 192, 137, 196, 
				158, 194, 193, 198, 201, 147, 229, 194, 211, 197, 148, 136, 170, 240, 184, 244, 162, 175, 205, 253, 
				235, 192, 236, 232, 227, 233, 240, 165, 167, 187, 227, 168, 227, 191, 225, 224, 233, 232, 176, 216, 
				242, 183, 169, 181, 145, 219, 149, 197, 206, 174, 156, 132, 161, 143, 137, 132, 136, 147, 196, 216, 
				218, 128, 201, 132, 222, 130, 129, 204, 195, 220, 194, 193, 217, 197, 196, 199, 252, 235, 249, 255, 
				244, 254, 252, 247, 242, 244, 224, 236, 246, 241, 254, 245, 234, 233, 238, 247, 239, 238, 242, 239, 
				226, 253, 225, 231, 231, 231, 149, 165, 67, 104, 68, 64, 75, 65, 88, 100, 76, 69, 79, 115, 
				67, 84, 81, 73, 78, 72, 24, 66, 30, 94, 88, 80, 91, 93
			};
			for (int x = 0; x < EncodedStrings.data.Length; x += 1)
			{
				// Each mask depends on the byte's position: for example, x = 1 gives 1 ^ 170 =
				// 171.
				EncodedStrings.data[x] = (byte)((int)EncodedStrings.data[x] ^ x ^ 170);
			}
		}
	}
}
