/*
 * Turns a job status label into a JobStatus. The input is upper-cased with the invariant culture
 * and tested case by case against strings returned by a.cj methods.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
    internal static class JobStatuses
    {
        public static JobStatus Parse(string Input)
        {
            switch (Input.ToUpperInvariant())
            {
                // Cases are checked top to bottom, so if two a.cj values were equal, the earlier
                // case would win.
                case var value when value == global::a.cj.anl():
                    return JobStatus.None;
                case var value when value == global::a.cj.anm():
                    return JobStatus.Pending;
                case var value when value == global::a.cj.ann():
                    return JobStatus.Awarded;
                case var value when value == global::a.cj.ano():
                    return JobStatus.InProgress;
                case var value when value == global::a.cj.anp():
                    return JobStatus.Closed;
                case var value when value == global::a.cj.anq():
                    return JobStatus.NotAwarded;
                // A label matching none of the six cases yields Unknown instead of an error.
                default:
                    return JobStatus.Unknown;
            }
        }
    }
}
