/*
 * Maps a legacy unit code string to a UnitValue. It returns UnitValue.Unknown for null input or
 * any text that matches no case. Parse branches on the string length first, then, for lengths 3
 * and 4, on one character. A value is returned only when the whole string equals the literal in
 * that branch, using case-sensitive ordinal equality.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Framework.Data;
using UniversalMigrator.Data;

using System.Collections.Immutable;

#nullable enable

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	[SuppressMessage("Major Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
	internal static class UnitValues
	{
		public static UnitValue Parse(string? Input)
		{
			if (Input is not null) {
				switch (Input.Length) {
					case 3:
						{
							// The character switch only narrows the candidates; the full string
							// comparison still decides. A failed comparison breaks out and ends at
							// Unknown.
							switch (Input[2]) {
								case '7': if (Input == @"fax7") { return UnitValue.FaxIncomingEmail; } break;
								case '8': if (Input == @"fax8") { return UnitValue.FaxOutgoing; } break;
								case '9': if (Input == @"fax9") { return UnitValue.PhoneCharge; } break;
								case 'c': if (Input == @"eur") { return UnitValue.PageCopy; } break;
								case 'd': if (Input == @"x01") { return UnitValue.PageTypeWritten; } break;
								case 'n': if (Input == @"min") { return UnitValue.Minute; } break;
								case 'p': if (Input == @"x04") { return UnitValue.PhotocopyPage; } break;
								case 't': if (Input == @"x05") { return UnitValue.TransmittedPage; } break;
								case 'x': if (Input == @"fax") { return UnitValue.PageFax; } break;
								default: break;
							}
							break;
						}
					case 4:
						{
							// Four-character codes branch on the second character instead of the
							// third.
							switch (Input[1]) {
								case 'e': if (Input == @"0020") { return UnitValue.EuroCent; } break;
								case 'l': if (Input == @"0006") { return UnitValue.FileClosingCost; } break;
								case 'm': if (Input == @"0010") { return UnitValue.SixMinutes; } break;
								case 't':
									if (Input == @"otal") { return UnitValue.CorrespondenceLumpSum; }
									if (Input == @"otal") { return UnitValue.PhoneCallLumpSum; }
									if (Input == @"otal") { return UnitValue.EmailLumpSum; }
									if (Input == @"otal") { return UnitValue.FaxLumpSum; }
									if (Input == @"otal") { return UnitValue.OfficeCostsLumpSum; }
									break;
								case 'a': if (Input == @"0050") { return UnitValue.Email; } break;
								case 'g': if (Input == @"file") { return UnitValue.PageCopyColor; } break;
								case 'u': if (Input == @"0080") { return UnitValue.FileOpeningCost; } break;
								default: break;
							}
							break;
						}
					// Lengths 1 and 2 have a single candidate each, so they compare the whole
					// string directly.
					case 1: { if (Input == @"0") { return UnitValue.Euro; } break; }
					case 2: { if (Input == @"x4") { return UnitValue.Kilometer; } break; }
					default: break;
				}
			}
			// Reached for null input, for any length other than 1 to 4, and for any string whose
			// comparison failed.
			return UnitValue.Unknown;
		}
	}
}
