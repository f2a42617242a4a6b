namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A lawyer's own docket reference: a number from the lawyer who handles
///     the matter rather than from a counter for the whole firm. Initials, a
///     two digit year and a number for that attorney in that year, so every
///     matter a lawyer opens in a year carries the next number in a row.
/// </summary>
public class AttorneyDocketReferenceCodeGenerator : MatterReferenceCodeGenerator {
    /// <summary>
    ///     The attorney's number for the current year, and the year it is
    ///     counting in. A year running along carries the count forward; a new
    ///     year starts it again at one.
    /// </summary>
    private readonly Dictionary<INamedPerson, (int Year, int Count)> _opened = new();

    /// <summary>
    /// The count is kept per attorney instance, so the attorney must be the same object, or compare
    /// equal, every time.
    /// </summary>
    public override string GenerateFor(IMatterFile matter) {
        var attorney = matter.Attorney;
        var year = matter.Now.Year;
        // An attorney not yet seen reads back as year 0 and count 0, which the year check resets
        // to the current year.
        var (opened, count) = _opened.GetValueOrDefault(attorney);
        if (opened != year)
            (opened, count) = (year, 0);
        (opened, count) = (opened, count + 1);
        _opened[attorney] = (opened, count);

        // Throws on an empty first or last name.
        var initials = $"{char.ToUpperInvariant(attorney.FirstName[0])}{char.ToUpperInvariant(attorney.LastName[0])}";
        // A count beyond 999 simply prints more digits, as in "JS-24-1000".
        return $"{initials}-{year % 100:00}-{count:000}";
    }
}
