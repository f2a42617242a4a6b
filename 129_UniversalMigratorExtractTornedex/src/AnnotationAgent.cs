/*
 * Turns each queried annotation into note packets. ConvertItemAsync wraps the annotation in an
 * AnnotationExtractor whose document content agent carries the file, latest-version and cache-path
 * include settings. It then yields a contact note packet followed by a matter note packet, each
 * tied to its own include flag.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class AnnotationAgent : QueryAgent<AnnotationJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote
    {
        protected get;
        init;
    }
    
    public required Include_MatterNote Include_MatterNote
    {
        protected get;
        init;
    }
    
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }
    
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    }
    
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AnnotationJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A new extractor is built for each annotation because the download delegate captures this
        // Input. The download runs only if and when the extractor invokes the delegate.
        var Extractor = new AnnotationExtractor(ApiClient.Annotation)
        {
            DocumentContentAgent = new AnnotationExtractor.DocumentContentAgentBase
            {
                Include_DocumentContent = new Include_Any(),
                Include_DocumentFile = Include_DocumentFile,
                Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                Include_DocumentContent_CachePath = Include_DocumentContent_CachePath,
                DownloadDocumentContentAsync = () => ApiClient.Annotation.DownloadAsync(Input)
            }
        };
        
        // Two objects are yielded for every annotation, in contact-then-matter order. The enabled
        // state is passed to the extractor rather than checked here.
        yield return Extractor.GetContactNotePacket(Input, Include_ContactNote.IsEnabled());
        yield return Extractor.GetMatterNotePacket(Input, Include_MatterNote.IsEnabled());
    }
}
