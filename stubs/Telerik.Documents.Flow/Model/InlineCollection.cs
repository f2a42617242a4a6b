// Stand-in for Telerik.Documents.Flow.Model.InlineCollection (Telerik Document Processing, not served).
using System.Collections.ObjectModel;
using Telerik.Documents.Flow.Model.Shapes;

namespace Telerik.Documents.Flow.Model;

public class InlineCollection : Collection<InlineBase>
{
    readonly Paragraph Owner;

    internal InlineCollection(Paragraph Owner)
    {
        this.Owner = Owner;
    }

    public ImageInline AddImageInline()
    {
        var Result = new ImageInline();
        Add(Result);
        return Result;
    }

    protected override void InsertItem(int Index, InlineBase Item)
    {
        Item.Paragraph = Owner;
        base.InsertItem(Index, Item);
    }

    protected override void SetItem(int Index, InlineBase Item)
    {
        Item.Paragraph = Owner;
        base.SetItem(Index, Item);
    }
}
