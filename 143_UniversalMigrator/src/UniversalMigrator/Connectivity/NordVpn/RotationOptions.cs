namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>Represents the options used to determine the specific recurring interval between the cancellations of a <see cref="CancellationTokenSource"/>.</summary>
/// <seealso cref="ToString"/>
public record RotationOptions() : DisplayRecord {
    /// <summary>The base delay.</summary>
    /// <value>Shard rotations are handled in a period starting with this time amount. The default value is <see cref="TimeSpans.OneHour"/>.</value>
    public TimeSpan Delay_Base { get; init; } = TimeSpans.OneHour;
    /// <summary>The offset in time from <see cref="Delay_Base"/>.</summary>
    /// <value>The duration to add to <see cref="Delay_Base"/>. The default value is <see cref="TimeSpans.OneHour"/>.</value>
    /// <remarks>Setting this property to <see cref="TimeSpan.Zero"/> will fix the rotation delay to <see cref="Delay_Base"/> each time.</remarks>
    /// <seealso cref="Delay_Base"/>
    public TimeSpan Delay_Offset { get; init; } = TimeSpans.OneHour;
}
