/*
 * Turns one MetricItem's link counts into a four-segment bar with a per-category filter. The
 * constructor copies the counts into read-only properties and fixes the segment order. Apply then
 * sets each segment's value and the bar's visibility, and can be called again whenever the filter
 * changes. The PostSharp aspect raises change notifications for the settable properties.
 */
using PostSharp.Patterns.Model;
using UniversalMigrator.Utilities.LinkValidation.Agents;


#nullable enable
namespace UniversalMigrator.Utilities.LinkValidation.Wpf
{
  [NotifyPropertyChanged]
  internal sealed class LinkBarModel : DisplayClass
  {
    private readonly MetricItem Item;
    /// <summary>
    /// Kept as fields so Apply updates the same instances that Segments exposes; replacing them
    /// would leave Segments holding the old objects.
    /// </summary>
    private readonly LinkSegmentModel EmptySegment = new LinkSegmentModel();
    private readonly LinkSegmentModel ValidSegment = new LinkSegmentModel();
    private readonly LinkSegmentModel BrokenSegment = new LinkSegmentModel();
    private readonly LinkSegmentModel UnknownSegment = new LinkSegmentModel();

    public LinkSegmentModel[] Segments { get; }

    public string From_Column_Id { get; }

    public string To_Table { get; }

    public bool To_Table_IsUnknown { get; }

    public long Empty { get; }

    public long Valid { get; }

    public long Broken { get; }

    public long Unknown { get; }

    /// <summary>
    /// Taken from Link_Count, not summed from the four counts above.
    /// </summary>
    public long Total { get; }

    public bool ShowEmptyRow { get; set; }

    public bool ShowValidRow { get; set; }

    public bool ShowBrokenRow { get; set; }

    public bool ShowUnknownRow { get; set; }

    public bool IsVisible { get; set; }

    public LinkBarModel(MetricItem Item)
    {
      this.Item = Item;
      this.From_Column_Id = Item.From_Column_Id;
      this.To_Table = Item.To_Table;
      this.To_Table_IsUnknown = Item.To_Table_IsUnknown;
      this.Empty = Item.Link_IsEmpty;
      this.Valid = Item.Link_IsValid;
      this.Broken = Item.Link_IsBroken;
      this.Unknown = Item.Link_IsUnknown;
      this.Total = Item.Link_Count;
      // Positions 0 to 3 map to empty, valid, broken and unknown, in that order.
      this.Segments = new LinkSegmentModel[4]
      {
        this.EmptySegment,
        this.ValidSegment,
        this.BrokenSegment,
        this.UnknownSegment
      };
    }

    /// <summary>
    /// Sums only the counts whose flag is set, reading them from Item rather than from the copied
    /// properties. Example: Empty 3, Valid 5, Broken 2, with only ShowValid and ShowBroken set,
    /// gives 7.
    /// </summary>
    public long VisibleTotal(bool ShowEmpty, bool ShowValid, bool ShowBroken, bool ShowUnknown)
    {
      long num = 0;
      if (ShowEmpty)
        num += this.Item.Link_IsEmpty;
      if (ShowValid)
        num += this.Item.Link_IsValid;
      if (ShowBroken)
        num += this.Item.Link_IsBroken;
      if (ShowUnknown)
        num += this.Item.Link_IsUnknown;
      return num;
    }

    public void Apply(bool ShowEmpty, bool ShowValid, bool ShowBroken, bool ShowUnknown)
    {
      this.ShowEmptyRow = ShowEmpty;
      this.ShowValidRow = ShowValid;
      this.ShowBrokenRow = ShowBroken;
      this.ShowUnknownRow = ShowUnknown;
      // A hidden category keeps its segment with value 0, so Segments always has four entries.
      this.EmptySegment.Value = ShowEmpty ? this.Item.Link_IsEmpty : 0L;
      this.ValidSegment.Value = ShowValid ? this.Item.Link_IsValid : 0L;
      this.BrokenSegment.Value = ShowBroken ? this.Item.Link_IsBroken : 0L;
      this.UnknownSegment.Value = ShowUnknown ? this.Item.Link_IsUnknown : 0L;
      // Hides the bar when the shown counts add up to zero. Example: Empty 3, Valid 0, with only
      // ShowValid set, gives 0, so IsVisible is false.
      this.IsVisible = this.VisibleTotal(ShowEmpty, ShowValid, ShowBroken, ShowUnknown) > 0L;
    }
  }
}
