/*
 * Maps a legacy numeric activity status code to ActivityStatus. A null input and any code outside
 * 0 to 5 both give Unknown.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal static class ActivityStatuses
{
    public static ActivityStatus Parse(long? Input)
    {
        var Value = ActivityStatus.Unknown;

        if (Input.HasValue)
        {
            var Value2 = Input.Value;

            // For example, 3 becomes PrintedBill, while 7 or -1 falls through to Unknown.
            switch (Value2)
            {
                case 0L:
                    Value = ActivityStatus.New;
                    break;

                case 1L:
                    Value = ActivityStatus.Draft;
                    break;

                case 2L:
                    Value = ActivityStatus.GeneratedBill;
                    break;

                case 3L:
                    Value = ActivityStatus.PrintedBill;
                    break;

                case 4L:
                    Value = ActivityStatus.WrittenOff;
                    break;

                case 5L:
                    Value = ActivityStatus.Invoiced;
                    break;

                default:
                    Value = ActivityStatus.Unknown;
                    break;
            }
        }

        return Value;
    }
}
