/*
 * Declares contracts for agents that stream results asynchronously and for on/off options, plus a
 * three-way record conversion setting.
 */
namespace UniversalMigrator.Agents
{
    public interface IAgent
    {
        IAsyncEnumerable<object> InvokeAsync(CancellationToken Token);
    }
    public interface IFlagOption
    {
        bool IsEnabled();
    }

    public enum RecordTypeConversion
    {
        Default,
        Always,
        Never
    }
}
