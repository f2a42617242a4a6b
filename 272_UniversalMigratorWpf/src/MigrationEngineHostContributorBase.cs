using System.Threading.Tasks;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Represents a <see cref="MigrationEngineHostContributorBase" />.
/// </summary>
public abstract class MigrationEngineHostContributorBase : DisplayClass
{
    /// <summary>
    /// Priority_Log is the lowest of these values; the constants are spaced apart so further
    /// priorities can fit between them.
    /// </summary>
    protected const long Priority_Log = 1000;
    protected const long Priority_LinkValidation = 2000;
    protected const long Priority_DataValidation = 2500;
    protected const long Priority_Monitor = 3000;
    protected const long Priority_Default = 5000;

    /// <summary>
    /// Gets the priority.
    /// </summary>
    /// <value>The priority.</value>
    public abstract long GetPriority();

    /// <summary>
    /// Executes the specified args <see cref="MigrationEngineHostContributorArgs" />.
    /// </summary>
    /// <param name="Args">The args.</param>
    public abstract Task ExecuteAsync(MigrationEngineHostContributorArgs Args);
}
