/*
 * Calls EntryFolder.Enable when the extension starts, then completes at once.
 */
using System.Reflection.AssemblyResolvers;

namespace Framework.Reflection;

public class LocalPathAssemblyResolverExtension
    : Extension
{
    protected override Task StartAsync()
    {
        EntryFolder.Enable();
        return Task.CompletedTask;
    }
}
