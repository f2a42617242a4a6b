namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     Turns a client into their own printed identifier: a running number, or
///     their initials with one of a few suffixes for the clients whose initials
///     would otherwise clash.
/// </summary>
public abstract class ClientReferenceCodeGenerator {
    public abstract string GenerateFor(INamedPerson client);

    /// <summary>
    ///     A generator, picked at random from the three policies.
    /// </summary>
    public static ClientReferenceCodeGenerator Choose(Dice dice) {
        // A new instance of each is made on every call, so counters never carry over from an
        // earlier choice.
        ClientReferenceCodeGenerator[] candidates = [
            new IncrementingClientReferenceCodeGenerator(),
            new InitialsClientReferenceCodeGenerator(),
            new UniqueInitialsClientReferenceCodeGenerator()
        ];
        // Each policy is equally likely only if Pick treats every element alike.
        return dice.Pick(candidates);
    }

    protected static string Initials(INamedPerson client) {
        // Throws on an empty first or last name.
        return $"{char.ToUpperInvariant(client.FirstName[0])}{char.ToUpperInvariant(client.LastName[0])}";
    }
}

/// <summary>
///     A running number, "1", "2", "3": a scheme some firms keep for
///     their own clients.
/// </summary>
public sealed class IncrementingClientReferenceCodeGenerator : ClientReferenceCodeGenerator {
    /// <summary>
    /// Counts across every client passed to this instance, starting at 1; calling it twice for the
    /// same client gives two different numbers.
    /// </summary>
    private int _count;

    public override string GenerateFor(INamedPerson client) {
        _count++;
        return _count.ToString("D");
    }
}

/// <summary>
///     The client's first and last initials, uppercased: shared by every client
///     with the same initials.
/// </summary>
public sealed class InitialsClientReferenceCodeGenerator : ClientReferenceCodeGenerator {
    public override string GenerateFor(INamedPerson client) {
        return Initials(client);
    }
}

/// <summary>
///     The client's initials, with a numbered suffix where the same initials
///     turn up more than once: "CM" for the first, "CM2" for the second.
/// </summary>
public sealed class UniqueInitialsClientReferenceCodeGenerator : ClientReferenceCodeGenerator {
    private readonly Dictionary<string, int> _used = new();

    /// <summary>
    /// The first "CM" has no suffix, the second is "CM2", the third "CM3"; there is never a "CM1".
    /// </summary>
    public override string GenerateFor(INamedPerson client) {
        var initials = Initials(client);
        var seen = _used.GetValueOrDefault(initials);
        _used[initials] = seen + 1;
        return seen == 0 ? initials : $"{initials}{seen + 1}";
    }
}
