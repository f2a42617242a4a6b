/*
 * Wraps the VPN client's executable path in a record and adds extension methods that run it with
 * command-line arguments. InvokeAsync starts the process and awaits its exit when a process was
 * started. The connect and disconnect helpers pass fixed switches, and server and group connects
 * both send "--group" followed by the name.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Utilities.NordVpn;

public record NordVpnExe : DisplayRecord
{
    /// <summary>
    /// Copy constructor used by with-expressions. SetsRequiredMembers lets it stand in for setting
    /// the required FullPath.
    /// </summary>
    [SetsRequiredMembers]
    protected NordVpnExe(NordVpnExe original) : base(original)
    {
        FullPath = original.FullPath;
    }
    public NordVpnExe() { }

    public required String FullPath { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FullPath);
}

public static partial class NordVpnExeExtensions
{
    public static async Task InvokeAsync(this NordVpnExe This, params IEnumerable<String> args)
    {
        var LSI = new ProcessStartInfo
        {
            FileName = This.FullPath
        };
        LSI.ArgumentList.Add(args);

        var LP = Process.Start(LSI);
        if (LP is not null)
        {
            await LP.WaitForExitAsync();
        }
    }

    public static Task ConnectAsync(this NordVpnExe This) => This.InvokeAsync("--connect");
    public static Task ConnectServerAsync(this NordVpnExe This, String ServerName) => This.InvokeAsync("--connect", "--group", ServerName);
    public static Task ConnectGroupAsync(this NordVpnExe This, String GroupName) => This.InvokeAsync("--connect", "--group", GroupName);
    public static Task DisconnectAsync(this NordVpnExe This) => This.InvokeAsync("--disconnect");
}
