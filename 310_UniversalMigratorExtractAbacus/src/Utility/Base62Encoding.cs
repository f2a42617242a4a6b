/*
 * Converts a base-62 string into a long, reading the digits from most significant to least. Digits
 * 0–9 are worth 0–9, A–Z are worth 10–35 and a–z are worth 36–61, so case matters.
 */
using System.IO;

namespace UniversalMigrator.Extract.Abacus.Utility;

internal static class Base62Encoding
{
	/// <summary>
	/// Input must not be null. An empty string skips the loop and returns 0. Any character outside
	/// the 62 digits, including a sign or whitespace, stops decoding with an InvalidDataException.
	/// </summary>
	public static long Decode(string Input)
	{
		// The running total starts at zero, so leading '0' characters add nothing: "007" decodes
		// the same as "7".
		long Output = 0;
		// Each step multiplies the total by 62 and adds the current digit's value. For "1A":
		// 0*62+1 = 1, then 1*62+10 = 72.
		foreach (char Character in Input)
			switch (Character)
			{
				// Ten digits top out at 62^10-1, about 8.4e18, which still fits in a long. Eleven
				// digits can exceed long.MaxValue, and unless checked arithmetic is enabled the
				// total then wraps instead of throwing.
				case '0':
					Output = Output * 62 + 0;
					break;
				case '1':
					Output = Output * 62 + 1;
					break;
				case '2':
					Output = Output * 62 + 2;
					break;
				case '3':
					Output = Output * 62 + 3;
					break;
				case '4':
					Output = Output * 62 + 4;
					break;
				case '5':
					Output = Output * 62 + 5;
					break;
				case '6':
					Output = Output * 62 + 6;
					break;
				case '7':
					Output = Output * 62 + 7;
					break;
				case '8':
					Output = Output * 62 + 8;
					break;
				case '9':
					Output = Output * 62 + 9;
					break;
				// Uppercase letters continue straight after '9', so 'A' is worth 10 and 'Z' is
				// worth 35. For example, "Z" decodes to 35 and "10" decodes to 62.
				case 'A':
					Output = Output * 62 + 10;
					break;
				case 'B':
					Output = Output * 62 + 11;
					break;
				case 'C':
					Output = Output * 62 + 12;
					break;
				case 'D':
					Output = Output * 62 + 13;
					break;
				case 'E':
					Output = Output * 62 + 14;
					break;
				case 'F':
					Output = Output * 62 + 15;
					break;
				case 'G':
					Output = Output * 62 + 16;
					break;
				case 'H':
					Output = Output * 62 + 17;
					break;
				case 'I':
					Output = Output * 62 + 18;
					break;
				case 'J':
					Output = Output * 62 + 19;
					break;
				case 'K':
					Output = Output * 62 + 20;
					break;
				case 'L':
					Output = Output * 62 + 21;
					break;
				case 'M':
					Output = Output * 62 + 22;
					break;
				case 'N':
					Output = Output * 62 + 23;
					break;
				case 'O':
					Output = Output * 62 + 24;
					break;
				case 'P':
					Output = Output * 62 + 25;
					break;
				case 'Q':
					Output = Output * 62 + 26;
					break;
				case 'R':
					Output = Output * 62 + 27;
					break;
				case 'S':
					Output = Output * 62 + 28;
					break;
				case 'T':
					Output = Output * 62 + 29;
					break;
				case 'U':
					Output = Output * 62 + 30;
					break;
				case 'V':
					Output = Output * 62 + 31;
					break;
				case 'W':
					Output = Output * 62 + 32;
					break;
				case 'X':
					Output = Output * 62 + 33;
					break;
				case 'Y':
					Output = Output * 62 + 34;
					break;
				case 'Z':
					Output = Output * 62 + 35;
					break;
				// Lowercase letters follow the uppercase ones, so 'a' is worth 36 and 'z' is worth
				// 61. For example, "z0" gives 61*62+0 = 3782.
				case 'a':
					Output = Output * 62 + 36;
					break;
				case 'b':
					Output = Output * 62 + 37;
					break;
				case 'c':
					Output = Output * 62 + 38;
					break;
				case 'd':
					Output = Output * 62 + 39;
					break;
				case 'e':
					Output = Output * 62 + 40;
					break;
				case 'f':
					Output = Output * 62 + 41;
					break;
				case 'g':
					Output = Output * 62 + 42;
					break;
				case 'h':
					Output = Output * 62 + 43;
					break;
				case 'i':
					Output = Output * 62 + 44;
					break;
				case 'j':
					Output = Output * 62 + 45;
					break;
				case 'k':
					Output = Output * 62 + 46;
					break;
				case 'l':
					Output = Output * 62 + 47;
					break;
				case 'm':
					Output = Output * 62 + 48;
					break;
				case 'n':
					Output = Output * 62 + 49;
					break;
				case 'o':
					Output = Output * 62 + 50;
					break;
				case 'p':
					Output = Output * 62 + 51;
					break;
				case 'q':
					Output = Output * 62 + 52;
					break;
				case 'r':
					Output = Output * 62 + 53;
					break;
				case 's':
					Output = Output * 62 + 54;
					break;
				case 't':
					Output = Output * 62 + 55;
					break;
				case 'u':
					Output = Output * 62 + 56;
					break;
				case 'v':
					Output = Output * 62 + 57;
					break;
				case 'w':
					Output = Output * 62 + 58;
					break;
				case 'x':
					Output = Output * 62 + 59;
					break;
				case 'y':
					Output = Output * 62 + 60;
					break;
				case 'z':
					Output = Output * 62 + 61;
					break;
				// The message includes the offending character, but not its position or the full
				// input.
				default: throw new InvalidDataException($"Unrecognized character {Character}.");
			}

		// No range check is applied to the result beyond the per-character validation above.
		return Output;
	}
}
