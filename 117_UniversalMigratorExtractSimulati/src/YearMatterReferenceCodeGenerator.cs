namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A four digit year and a number that restarts with each year: "2021-01".
/// </summary>
public class YearMatterReferenceCodeGenerator : MatterReferenceCodeGenerator {
    private int _count;
    private int _year;

    public override string GenerateFor(IMatterFile matter) {
        var year = matter.Now.Year;
        // Only the last year seen is kept, so going back to an earlier year starts its count again
        // at one.
        if (year != _year) {
            _year = year;
            _count = 0;
        }

        _count++;
        // Counts past 99 print three digits, as in "2021-100".
        return $"{year}-{_count:D2}";
    }
}
