/*
 * Converts two integer numbering schemes into CaptionKind values. Custom table ids 1–31 map
 * directly to Custom01–Custom31. Caption kind ids, used by Caption's parser, run 7–36 for
 * Custom01–Custom30, with 49 for Custom31. Any other value, including null, becomes Unknown.
 */
namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class CaptionKinds
{
	/// <summary>
	/// Maps n in 1..31 to the matching CustomNN, so 5 gives Custom05. Null, 0, negative numbers and
	/// anything above 31 fall through to Unknown.
	/// </summary>
	public static CaptionKind FromCustomTableId(int? Input)
	{
		if (Input.HasValue)
		{
			switch (Input.GetValueOrDefault())
			{
			case 1:
				return CaptionKind.Custom01;
			case 2:
				return CaptionKind.Custom02;
			case 3:
				return CaptionKind.Custom03;
			case 4:
				return CaptionKind.Custom04;
			case 5:
				return CaptionKind.Custom05;
			case 6:
				return CaptionKind.Custom06;
			case 7:
				return CaptionKind.Custom07;
			case 8:
				return CaptionKind.Custom08;
			case 9:
				return CaptionKind.Custom09;
			case 10:
				return CaptionKind.Custom10;
			case 11:
				return CaptionKind.Custom11;
			case 12:
				return CaptionKind.Custom12;
			case 13:
				return CaptionKind.Custom13;
			case 14:
				return CaptionKind.Custom14;
			case 15:
				return CaptionKind.Custom15;
			case 16:
				return CaptionKind.Custom16;
			case 17:
				return CaptionKind.Custom17;
			case 18:
				return CaptionKind.Custom18;
			case 19:
				return CaptionKind.Custom19;
			case 20:
				return CaptionKind.Custom20;
			case 21:
				return CaptionKind.Custom21;
			case 22:
				return CaptionKind.Custom22;
			case 23:
				return CaptionKind.Custom23;
			case 24:
				return CaptionKind.Custom24;
			case 25:
				return CaptionKind.Custom25;
			case 26:
				return CaptionKind.Custom26;
			case 27:
				return CaptionKind.Custom27;
			case 28:
				return CaptionKind.Custom28;
			case 29:
				return CaptionKind.Custom29;
			case 30:
				return CaptionKind.Custom30;
			case 31:
				return CaptionKind.Custom31;
			}
		}
		// This is reached both for a null input and for an integer outside 1..31.
		return CaptionKind.Unknown;
	}

	/// <summary>
	/// Ids 7 to 36 are offset by six, so 10 gives Custom04 and 36 gives Custom30. Custom31 comes
	/// only from 49. Ids 37–48, values below 7 and null all give Unknown.
	/// </summary>
	public static CaptionKind Parse(long? Input)
	{
		if (Input.HasValue)
		{
			switch (Input.GetValueOrDefault())
			{
			case 7:
				return CaptionKind.Custom01;
			case 8:
				return CaptionKind.Custom02;
			case 9:
				return CaptionKind.Custom03;
			case 10:
				return CaptionKind.Custom04;
			case 11:
				return CaptionKind.Custom05;
			case 12:
				return CaptionKind.Custom06;
			case 13:
				return CaptionKind.Custom07;
			case 14:
				return CaptionKind.Custom08;
			case 15:
				return CaptionKind.Custom09;
			case 16:
				return CaptionKind.Custom10;
			case 17:
				return CaptionKind.Custom11;
			case 18:
				return CaptionKind.Custom12;
			case 19:
				return CaptionKind.Custom13;
			case 20:
				return CaptionKind.Custom14;
			case 21:
				return CaptionKind.Custom15;
			case 22:
				return CaptionKind.Custom16;
			case 23:
				return CaptionKind.Custom17;
			case 24:
				return CaptionKind.Custom18;
			case 25:
				return CaptionKind.Custom19;
			case 26:
				return CaptionKind.Custom20;
			case 27:
				return CaptionKind.Custom21;
			case 28:
				return CaptionKind.Custom22;
			case 29:
				return CaptionKind.Custom23;
			case 30:
				return CaptionKind.Custom24;
			case 31:
				return CaptionKind.Custom25;
			case 32:
				return CaptionKind.Custom26;
			case 33:
				return CaptionKind.Custom27;
			case 34:
				return CaptionKind.Custom28;
			case 35:
				return CaptionKind.Custom29;
			case 36:
				return CaptionKind.Custom30;
			// This is the one id outside the contiguous 7–36 run. Moving it into that run would
			// change which caption kinds come out as Unknown.
			case 49:
				return CaptionKind.Custom31;
			}
		}
		return CaptionKind.Unknown;
	}
}
