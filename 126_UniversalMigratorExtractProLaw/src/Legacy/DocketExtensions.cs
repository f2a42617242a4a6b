/*
 * Picks a docket's effective groupware kind: Task when GwType is Task or Date_Done is set,
 * otherwise Appointment, including for Email or Unknown codes, so the first two branches decide
 * the result.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class DocketExtensions
{
    public static DocketGoupwareType ComputeDocketGroupwareType(this Docket This)
    {
        if (This.GwType == DocketGoupwareType.Task) {
            return DocketGoupwareType.Task;
        } else if (This.Date_Done is not null) {
            return DocketGoupwareType.Task;
        } else if (This.GwType == DocketGoupwareType.Appointment) {
            return DocketGoupwareType.Appointment;
        } else if ((This.Date_From is not null) && (This.Date_Till is not null)) {
            return DocketGoupwareType.Appointment;
        }

        return DocketGoupwareType.Appointment;
    }
}
