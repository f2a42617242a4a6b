/*
 * Holds shared settings for a pulse animation: five seconds per cycle, repeated without end.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace UniversalMigrator.Utilities.Monitor.Wpf;

public static class Animations
{
    public static TimeSpan PulseDuration { get; } = TimeSpan.FromSeconds(5);
    public static RepeatBehavior PulseRepeat { get; } = RepeatBehavior.Forever;
}
