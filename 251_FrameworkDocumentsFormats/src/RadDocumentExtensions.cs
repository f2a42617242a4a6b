/*
 * Clean-up and traversal helpers for RadDocument trees. RemoveEmptyBlocks walks sections, nested
 * block containers and element children. It drops an empty element only when the element after it
 * is also empty. FreezeImages calls Freeze on every image source it can reach. That covers
 * watermarks in section headers, images in the main body, and images in every comment, note,
 * header and footer body found by GetAllChildDocuments.
 */
using Telerik.Windows.Documents.Model;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Framework.Documents.Formats;

public static class RadDocumentExtensions
{
    /// <summary>
    /// Cleans each section's blocks in place and returns the same document so calls can be chained.
    /// </summary>
    public static RadDocument RemoveEmptyBlocks(this RadDocument This)
    {
        foreach (Section item in This.Sections)
        {
            item.Blocks.RemoveEmptyBlocks();
        }

        return This;
    }

    public static void RemoveEmptyBlocks(this BlockCollection This)
    {
        // The elements are copied into a new List first, so removing from the live collection does
        // not disturb the loop.
        List<Block> items = This.ToLinkedList().ToList();
        // The bound stops one short of the end so that items[x + 1] always exists. A removal needs
        // two empties in a row, so a run keeps its last empty element. For example, empty, empty,
        // text becomes empty, text.
        for (int x = 0; x < items.Count - 1; x++)
        {
            // Containers are cleaned before their own emptiness is judged, so nested clean-up
            // happens depth first.
            if (items[x] is BlockContainerBase container)
            {
                container.Blocks.RemoveEmptyBlocks();
            }

            if (items[x] != null)
            {
                items[x].Children.RemoveEmptyBlocks();
            }

            if (items[x].IsEmpty() && items[x + 1].IsEmpty())
            {
                This.Remove(items[x]);
            }
        }
    }

    public static void RemoveEmptyBlocks(this DocumentElementCollection This)
    {
        // Same pairwise rule as the block overload, applied to inline and other child elements.
        // The snapshot again keeps removals from affecting iteration.
        List<DocumentElement> items = This.ToLinkedList().ToList();
        for (int x = 0; x < items.Count - 1; x++)
        {
            if (items[x] is BlockContainerBase container)
            {
                container.Blocks.RemoveEmptyBlocks();
            }

            if (items[x] != null)
            {
                items[x].Children.RemoveEmptyBlocks();
            }

            if (items[x].IsEmpty() && items[x + 1].IsEmpty())
            {
                This.Remove(items[x]);
            }
        }
    }

    /// <summary>
    /// An element is empty in three cases: a line or page break; a span with blank text and empty
    /// children; or a paragraph whose children are all empty. Every other element type counts as
    /// non-empty.
    /// </summary>
    public static bool IsEmpty(this DocumentElement This)
    {
        bool result = false;
        if (This is Break brek)
        {
            if (brek.BreakType == BreakType.LineBreak || brek.BreakType == BreakType.PageBreak)
                result = true;
        }
        else if (This is Span span)
        {
            if (span.Text.IsBlank() && span.Children.AreEmpty())
                result = true;
        }
        else if (This is Paragraph paragraph)
        {
            result = paragraph.Children.AreEmpty();
        }

        return result;
    }

    /// <summary>
    /// An empty collection yields true. Every child is visited even after one proves non-empty.
    /// </summary>
    public static bool AreEmpty(this DocumentElementCollection This)
    {
        bool result = true;
        foreach (DocumentElement child in This)
        {
            result = result && child.IsEmpty();
        }

        return result;
    }

    public static RadDocument FreezeImages(this RadDocument document)
    {
        // Watermarks are handled separately because they live in header settings rather than as
        // document children.
        FreezeWatermarks(document);
        FreezeImageSources(document);

        foreach (var item in GetAllChildDocuments(document))
            FreezeImageSources(item);

        return document;
    }

    /// <summary>
    /// Only headers are checked for watermarks, and all three header slots are tried in each
    /// section.
    /// </summary>
    static void FreezeWatermarks(RadDocument doc)
    {
        foreach (var section in doc.Sections)
        {
            FreezeWatermark(section.Headers.Default);
            FreezeWatermark(section.Headers.Even);
            FreezeWatermark(section.Headers.First);
        }
    }

    static void FreezeWatermark(Header? header)
    {
        // Any missing link in the chain, from header to image source, simply skips that header.
        header?.WatermarkSettings?.ImageSettings?.ImageSource?.Freeze();
    }

    static void FreezeImageSources(RadDocument document)
    {
        foreach (var image in document.EnumerateChildrenOfType<ImageInline>())
            image?.ImageSource?.Freeze();

        foreach (var image in document.EnumerateChildrenOfType<FloatingImageBlock>())
            image?.ImageInline?.ImageSource?.Freeze();
    }

    /// <summary>
    /// Yields, in order, the bodies of comments, then of notes, then of headers and footers.
    /// Elements whose body is null are skipped.
    /// </summary>
    internal static IEnumerable<RadDocument> GetAllChildDocuments(RadDocument document)
    {
        foreach (CommentRangeEnd item in document.EnumerateChildrenOfType<CommentRangeEnd>())
        {
            var body = item?.Comment?.Body;

            if (body != null)
            {
                yield return item!.Comment!.Body;
            }
        }

        foreach (Telerik.Windows.Documents.Model.Notes.NoteRangeEndBase item in document.EnumerateChildrenOfType<Telerik.Windows.Documents.Model.Notes.NoteRangeEndBase>())
        {
            var body = item?.Note?.Body;

            if (body != null)
            {
                yield return item!.Note!.Body;
            }
        }

        foreach (var item in GetAllHeaderFooterDocuments(document))
        {
            yield return item;
        }
    }

    internal static IEnumerable<RadDocument> GetAllHeaderFooterDocuments(RadDocument document)
    {
        foreach (Section current in document.Sections)
        {
            foreach (RadDocument child in GetAllHeaderFooterDocuments(current))
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// Per section, header bodies come before footer bodies, and null bodies are dropped.
    /// </summary>
    private static IEnumerable<RadDocument> GetAllHeaderFooterDocuments(Section section)
    {
        foreach (RadDocument doc in GetAllNotNullHeadersFooters(section.Headers).Select(x => x.Body))
            if (doc != null)
                yield return doc;

        foreach (RadDocument doc in GetAllNotNullHeadersFooters(section.Footers).Select(x => x.Body))
            if (doc != null)
                yield return doc;
    }

    /// <summary>
    /// The slots are returned in the order First, Even, Default. Empty slots are left out.
    /// </summary>
    internal static IEnumerable<HeaderFooterBase> GetAllNotNullHeadersFooters<T>(HeadersFootersBase<T> headersFooters) where T : HeaderFooterBase, new()
    {
        if (headersFooters.First != null)
        {
            yield return headersFooters.First;
        }

        if (headersFooters.Even != null)
        {
            yield return headersFooters.Even;
        }

        if (headersFooters.Default != null)
        {
            yield return headersFooters.Default;
        }
    }
}
