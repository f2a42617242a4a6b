// Stand-in for Telerik.Windows.Documents.Model.RadDocument (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class RadDocument
{
    public SectionCollection Sections { get; } = new SectionCollection();

    /// <summary>
    /// Every element of the body of the given type, in document order: the sections, their blocks and
    /// the children of each; the bodies of headers, footers, comments and notes are documents of their
    /// own and are not searched.
    /// </summary>
    public IEnumerable<T> EnumerateChildrenOfType<T>() where T : DocumentElement =>
        Sections.SelectMany(Descendants).OfType<T>();

    static IEnumerable<DocumentElement> Descendants(DocumentElement Element)
    {
        yield return Element;
        var Blocks = Element switch
        {
            Section Section => Section.Blocks,
            BlockContainerBase Container => Container.Blocks,
            _ => null
        };
        foreach (var Child in (Blocks ?? Enumerable.Empty<DocumentElement>()).Concat(Element.Children))
            foreach (var Item in Descendants(Child))
                yield return Item;
    }
}
