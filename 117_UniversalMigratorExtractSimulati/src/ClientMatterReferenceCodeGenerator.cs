namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A matter number made up from the client's surname and the matter's
///     position in the client's own list of matters: "SMITH-001", "SMITH-002".
/// </summary>
public class ClientMatterReferenceCodeGenerator : MatterReferenceCodeGenerator {
    /// <summary>
    ///     Looked up by the matter's position in the client's list of matters, which
    ///     is where that order comes from, rather than counted off as matters pass
    ///     through.
    /// </summary>
    public override string GenerateFor(IMatterFile matter) {
        // A matter not yet in the client's list is numbered as the next one after the existing
        // matters.
        var position = matter.Client.IndexOfMatter(matter);
        var number = position >= 0 ? position + 1 : matter.Client.MatterCount + 1;
        // Names differing only in case share a prefix, and two clients with the same surname can
        // produce the same reference.
        return $"{matter.Client.LastName.ToUpperInvariant()}-{number:000}";
    }
}
