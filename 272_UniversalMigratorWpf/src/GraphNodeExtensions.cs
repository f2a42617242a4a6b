/*
 * Lazily fills a folder node on its first expansion. The child loader from the events record runs
 * on a worker task. The folder's loading placeholder is then replaced by the loaded children, or
 * by its error node if loading failed. Each child gets its parent and the shared property-change
 * handler before it is added.
 */
using System.ComponentModel;

namespace UniversalMigrator.Wpf;

public static class GraphNodeExtensions
{
    public async static Task ExpandAsync(this GraphFolder sender, GraphNodeEvents Events)
    {
        if (!sender.IsLoaded)
        {
            // The flag is set before the await, so any expand call while loading, or afterwards,
            // returns at once; it also stays set after a failure, so a failed folder is not loaded
            // again.
            sender.IsLoaded = true;
            var ChildrenToAdd = new List<GraphNodeBase>();
            try
            {
                ChildrenToAdd = await Task.Run(() => Events.GraphNode_GetChildrenAsync(sender)).ContinueOnThisThread();
            }
            catch (Exception e)
            {
                e.Ignore();
                sender.Error.LoadException(e);
                // A failed load adds no children, only the error node.
                ChildrenToAdd.Clear();
                sender.Children.Add(sender.Error);
            }
            sender.Children.Remove(sender.Loading);
            AddChildren(sender, Events, ChildrenToAdd);
        }
    }

    public static void AddChildren(this GraphNodeBase Parent, GraphNodeEvents Events, params IEnumerable<GraphNodeBase> ChildrenToAdd)
    {
        foreach (var item in ChildrenToAdd)
        {
            item.Parent = Parent;
            item.Initialize(Events);
            Parent.Children.Add(item);
        }
    }

    public static void Initialize(this GraphNodeBase Input, GraphNodeEvents Events)
    {
        // Nodes that do not raise change notifications are added without a subscription.
        if (Input is INotifyPropertyChanged CurrentValue)
        {
            CurrentValue.PropertyChanged += Events.GraphNode_PropertyChanged;
        }
    }
}
