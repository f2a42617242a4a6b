namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     An email address for somebody at a company, on the one host that
///     company uses: its own name, reduced to letters, with the company type
///     words a name ends in left off it.
///     The local part is a repeated shape, so
///     <see cref="FirstNameLastNameWorkEmailAddressGenerator" /> and
///     <see cref="FirstInitialLastNameWorkEmailAddressGenerator" /> are the same
///     thing said two ways: the first initial or the first name, and then the
///     surname.
/// </summary>
public abstract class WorkEmailAddressGenerator : EmailAddressGenerator {
    private readonly Company _company;

    protected WorkEmailAddressGenerator(Company company) {
        _company = company;
    }

    /// <summary>
    ///     A work address is on the host of the person's own company, so every
    ///     generator is built for a company rather than for a person.
    /// </summary>
    public static WorkEmailAddressGenerator Choose(Company company, Dice dice) {
        return dice.Roll(2) == 1
            ? new FirstInitialLastNameWorkEmailAddressGenerator(company)
            : new FirstNameLastNameWorkEmailAddressGenerator(company);
    }

    protected override PlaceKind Kind => PlaceKind.Work;

    protected override string Domain(INamedPerson person) {
        return Host(_company.Name);
    }

    /// <summary>
    ///     The host a company's people get addresses on: its own name, reduced to
    ///     lowercase letters, with ".com" on the end.
    /// </summary>
    public static string Host(string name) {
        // Splits on spaces only, so "Pty." keeps its full stop and is compared with the full stop
        // included.
        var words = name.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();

        // The type of company a name is written out at the end of it, and is worth
        // nothing as part of an address: the same firm can be written "Acme Drafting Pty
        // Ltd" and "Acme Drafting Pty. Ltd.", and so on.
        while (words.Count > 1 && IsSuffix(words[^1])) words.RemoveAt(words.Count - 1);

        // Digits are left out rather than being turned into words, which would run the
        // numbers into the name.
        var host = Letters(string.Concat(words));

        // A name whose remaining words have no letters gives the host nothing, so it
        // falls back on the letters of the whole name.
        if (host.Length == 0) host = Letters(name);

        return host + ".com";
    }

    /// <summary>
    ///     Whether a trailing word is left off the host: "The", or one of the
    ///     company type abbreviations and names in
    ///     <see cref="CompanyStrings.CompanyTypeAbbreviation" /> and
    ///     <see cref="CompanyStrings.CompanyTypeName" />.
    /// </summary>
    private static bool IsSuffix(string word) {
        // The case of abbreviations and type names is matched only as those collections compare;
        // only "The" is compared ignoring case.
        return word.Equals("The", StringComparison.OrdinalIgnoreCase) ||
               CompanyStrings.CompanyTypeAbbreviation.Contains(word) ||
               CompanyStrings.CompanyTypeName.Contains(word);
    }

    /// <summary>
    ///     Just the lowercased letters of a name.
    /// </summary>
    private static string Letters(string text) {
        // char.IsLetter takes letters from any script, so accented letters stay in the host.
        return string.Concat(text.Where(char.IsLetter)).ToLowerInvariant();
    }
}
