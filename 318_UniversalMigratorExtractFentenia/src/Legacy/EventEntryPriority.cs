/*
 * Translates stored numeric priority codes into EventEntryPriority, with Unknown as the fallback
 * for any code outside the known range.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Unknown sits at 0, so each member's numeric value is one above its stored code; casting a raw
/// code would give the wrong member.
/// </summary>
public enum EventEntryPriority
{
	Unknown,
	None,
	Top,
	High,
	Average,
	Soon,
	Low,
	Someday,
	Unknown7,
	Done,
}

internal static class EventEntryPriorities
{
	/// <summary>
	/// Codes 0 to 8 map in declaration order to None through Done, e.g. 3 gives Average, whose enum
	/// value is 4; negatives and 9 or more give Unknown.
	/// </summary>
	public static global::UniversalMigrator.Extract.Fentenia.Legacy.EventEntryPriority Parse( long Input )
	{
		global::UniversalMigrator.Extract.Fentenia.Legacy.EventEntryPriority Result;

		switch( Input )
		{
			case 0L:
			{
				Result = EventEntryPriority.None;
				break;
			}
			case 1L:
			{
				Result = EventEntryPriority.Top;
				break;
			}
			case 2L:
			{
				Result = EventEntryPriority.High;
				break;
			}
			case 3L:
			{
				Result = EventEntryPriority.Average;
				break;
			}
			case 4L:
			{
				Result = EventEntryPriority.Soon;
				break;
			}
			case 5L:
			{
				Result = EventEntryPriority.Low;
				break;
			}
			case 6L:
			{
				Result = EventEntryPriority.Someday;
				break;
			}
			case 7L:
			{
				Result = EventEntryPriority.Unknown7;
				break;
			}
			case 8L:
			{
				Result = EventEntryPriority.Done;
				break;
			}
			default:
			{
				Result = EventEntryPriority.Unknown;
				break;
			}
		}

		return Result;
	}
}
