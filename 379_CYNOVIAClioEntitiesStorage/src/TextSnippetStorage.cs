/*
 * Maps a text-snippet JSON item into storage, copying the snippet, the phrase and the whole-word
 * flag.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TextSnippetStorage : StorageBase<long, TextSnippetJson>
{
    public string? Snippet { get; set; }
    public string? Phrase { get; set; }
    public bool Whole_Word { get; set; }
    public override void From ( TextSnippetJson Item )
    {
        base.From ( Item );
        Snippet = Item.Snippet;
        Phrase = Item.Phrase;
        Whole_Word = Item.Whole_Word;
    }
}
