/*
 * Groups metric results into per-table bar models for a WPF view and rescales and refilters them
 * when a Show flag changes. SetResult rebuilds Data with one LinkTableModel per Source_Table and
 * one LinkBarModel per item, then filters; flag setters raise PropertyChanged, which also triggers
 * ApplyFilters.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using PostSharp.Patterns.Model;
using UniversalMigrator.Utilities.LinkValidation.Agents;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf
{
[NotifyPropertyChanged()]
class LinkValidationModel
{
    public ObservableCollection<LinkTableModel> Data { get; } = new ObservableCollection<LinkTableModel>();

    public bool ShowValid { get; set; } = true;

    public bool ShowBroken { get; set; } = true;

    public bool ShowUnknown { get; set; } = true;

    public bool ShowEmpty { get; set; }

    public LinkValidationModel()
    {
        // The class declares no INotifyPropertyChanged itself, so the cast goes through object; if
        // the aspect does not supply the interface, flag changes will not refilter.
        INotifyPropertyChanged notifyPropertyChanged = (this as object) as INotifyPropertyChanged;
        if (notifyPropertyChanged != null)
        {
            notifyPropertyChanged.PropertyChanged += This_PropertyChanged;
        }
    }

    private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ShowEmpty):
            case nameof(ShowValid):
            case nameof(ShowBroken):
            case nameof(ShowUnknown):
                ApplyFilters();
                break;
        }
    }

    public void Reset()
    {
        Data.Clear();
    }

    public void Stop()
    {
    }

    public void SetResult(MetricResult Result)
    {
        Data.Clear();
        foreach (IGrouping<string, MetricItem> group in Result.Metrics.GroupBy(x => x.Source_Table))
        {
            LinkTableModel table = new LinkTableModel() { Table = group.Key };
            foreach (MetricItem item in group)
            {
                table.Bars.Add(new LinkBarModel(item));
            }
            Data.Add(table);
        }
        ApplyFilters();
    }

    private void ApplyFilters()
    {
        foreach (LinkTableModel table in Data)
        {
            // Starting at 1 keeps Max nonzero: visible totals 0 and 0 give Max 1, while totals 3
            // and 7 give Max 7.
            double max = 1d;
            foreach (LinkBarModel bar in table.Bars)
            {
                long total = bar.VisibleTotal(ShowEmpty, ShowValid, ShowBroken, ShowUnknown);
                if (total > max)
                {
                    max = total;
                }
            }
            table.Max = max;

            // A table stays visible when any bar does; a table without bars is hidden.
            bool visible = false;
            foreach (LinkBarModel bar in table.Bars)
            {
                bar.Apply(ShowEmpty, ShowValid, ShowBroken, ShowUnknown);
                if (bar.IsVisible)
                {
                    visible = true;
                }
            }
            table.IsVisible = visible;
        }
    }
}
}
