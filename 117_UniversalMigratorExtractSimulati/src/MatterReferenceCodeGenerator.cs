namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     Generates a matter number in one of the shapes a practice might write
///     it out in.
/// </summary>
public abstract class MatterReferenceCodeGenerator {
    /// <returns>
    ///     The reference for the given matter.
    /// </returns>
    public abstract string GenerateFor(IMatterFile matter);
}
