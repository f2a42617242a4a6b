using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>Represents the extensions related to <see cref="RotationOptions"/>.</summary>
public static class RotationOptionsExtensions {
    /// <inheritdoc cref="GetRandomDelay(RotationOptions, Random)"/>
    /// <seealso cref="RotationOptions.Delay_Base"/>
    /// <seealso cref="RotationOptions.Delay_Offset"/>
    public static TimeSpan GetRandomDelay([NotNull] this RotationOptions Options)
        => GetRandomDelay(Options, Random.Shared);
    /// <summary>Gets a random delay between two bounds.</summary>
    /// <param name="Generator"><see cref="Random"/> is used to choose a random duration that ranges from <see cref="RotationOptions.Delay_Base"/> to the aggregation of <see cref="RotationOptions.Delay_Base"/> and <see cref="RotationOptions.Delay_Offset"/>.</param>
    /// <seealso cref="RotationOptions.Delay_Base"/>
    /// <seealso cref="RotationOptions.Delay_Offset"/>
    public static TimeSpan GetRandomDelay([NotNull] this RotationOptions Options, [DisallowNull, NotNull] Random? Generator = null)
        => (Generator ?? Random.Shared)
        .NextTimeSpan(Options.Delay_Base, Options.Delay_Base + Options.Delay_Offset);
}
