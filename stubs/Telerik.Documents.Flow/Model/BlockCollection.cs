// Stand-in for Telerik.Documents.Flow.Model.BlockCollection (Telerik Document Processing, not served).
using System.Collections.ObjectModel;

namespace Telerik.Documents.Flow.Model;

public class BlockCollection : Collection<BlockBase>
{
    public Paragraph AddParagraph()
    {
        var Result = new Paragraph();
        Add(Result);
        return Result;
    }
}
