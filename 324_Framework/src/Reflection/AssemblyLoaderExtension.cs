/*
 * Loads a subclass's list of assembly files when the extension starts and reports what was loaded.
 * It first takes a snapshot of the assemblies already in the app domain, then tries each file name
 * in turn; any file that fails to load is skipped without error. AllAssemblies then holds every
 * assembly that loaded, and NewAssemblies holds only those that were not there before. For
 * example, if A and B both load and A was already present, All is {A, B} and New is {B}.
 */
using System.Collections.Immutable;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace Framework.Reflection;

public abstract class AssemblyLoaderExtension
    : Extension
{
    protected abstract IEnumerable<string> FileNamesToLoad();

    /// <summary>
    /// Returns null on any load failure, so one bad file does not stop the remaining files from
    /// loading.
    /// </summary>
    protected virtual Assembly? Load(string FileName)
    {
        Assembly? assembly = null;
        try
        {
            assembly = AssemblyLoadContext.Default.LoadFromAssemblyPath(FileName);
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return assembly;
    }

    protected override Task StartAsync()
    {
        // Taken before any loading, so that the assemblies loaded below are not counted as already
        // present.
        var existingAssemblies = AppDomain.CurrentDomain.GetAssemblies().ToHashSet();
        var loadedAssemblies = new HashSet<Assembly>();
        
        foreach (var fileName in FileNamesToLoad())
        {
            var loaded = Load(fileName);
            if (loaded is not null)
            {
                loadedAssemblies.Add(loaded);
            }
        }

        // The array comes from a HashSet, so duplicates are dropped and its order need not follow
        // FileNamesToLoad.
        AllAssemblies = ImmutableCollectionsMarshal.AsImmutableArray(loadedAssemblies.ToArray());
        // A separate copy is made so that removing the old assemblies leaves the set behind
        // AllAssemblies untouched.
        var newAssemblies = loadedAssemblies.ToHashSet();
        newAssemblies.ExceptWith(existingAssemblies);
        NewAssemblies = ImmutableCollectionsMarshal.AsImmutableArray(newAssemblies.ToArray());
        return Task.CompletedTask;
    }

    #region Assemblies

    /// <summary>
    /// Empty until StartAsync runs, and likewise for NewAssemblies.
    /// </summary>
    public ImmutableArray<Assembly> AllAssemblies
    {
        get;
        private set;
    } = [];

    public ImmutableArray<Assembly> NewAssemblies
    {
        get;
        private set;
    } = [];

    #endregion
}
