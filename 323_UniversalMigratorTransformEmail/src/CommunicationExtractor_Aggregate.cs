/*
 * Tries several extractors on the same input and keeps the first non-empty result. The input is
 * copied to a temporary file once, so each extractor reads a fresh stream from the start. Null
 * extractors are dropped at construction, and if no extractor yields frames the result is an empty
 * list.
 */
using System.Collections.Immutable;
using System.Security;
using UniversalMigrator.Storage;
using MsgReader.Mime;
using System.Net.Mail;
namespace UniversalMigrator.Transform.Email
{
    internal class CommunicationExtractor_Aggregate : CommunicationExtractor
    {
        protected ImmutableArray<CommunicationExtractor> Extractors { get; }
        public CommunicationExtractor_Aggregate(IEnumerable<CommunicationExtractor> Extractors)
        {
            this.Extractors = Extractors.WhereIsNotNull().ToImmutableArray();
        }
        public CommunicationExtractor_Aggregate(params CommunicationExtractor[] Extractors)
        {
            this.Extractors = Extractors.WhereIsNotNull().ToImmutableArray();
        }
        protected override List<Frame> ExtractInternal(Stream Input, string Communication_Id)
        {
            var ret = new List<Frame>();
            using var tempFile = Input.ToTemporaryFile();
            foreach (var extractor in Extractors)
            {
                using (var fs = tempFile.OpenRead())
                {
                    var extracted = extractor.Extract(fs, Communication_Id);
                    if (0 < extracted.Count)
                    {
                        // List order decides precedence. The inner Extract has already applied the
                        // participant fix-up, and this class's own base Extract repeats it on this
                        // list.
                        ret = extracted;
                        break;
                    }
                }
            }
            return ret;
        }
    }
}
