using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Channels;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents
{
    partial class DocumentFileAgent
        : Agent<DocumentFile, Include_Any>
    {
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
        public required DocumentFolderCache Folders { protected get; init; }

        /// <summary>
        /// Each item makes web requests, so concurrency is capped by the web request limit rather
        /// than the default.
        /// </summary>
        protected override int? Maximum_Concurrent_Items() 
            => AgentConcurrency.WebRequests;

        protected String? GetFolderName(Int64? CurrentFolderId)
        {
            // Resolve the Folder Path Breadcrumb.
            List<DocumentFolder> BreadCrumb = [];
            HashSet<DocumentFolder> Visited = [];

            Int64? CurrentId = CurrentFolderId;

            // Folder ids walk upward from the document's folder; a missing id or a root stops the
            // walk.
            while (CurrentId is Int64 Unwrapped)
            {
                // Attempt to resolve the current DocumentFolder in the Breadcrumb;
                // terminate the loop if no folder is found.
                DocumentFolder? CurrentFolder = Folders
                    .ById
                    .TryGetValue(Unwrapped);

                if (CurrentFolder is not DocumentFolder _CurrentFolder)
                    break;

                // Folders can only be direct children of Contacts or Matters, or of other
                // Folders. Terminate the loop if this Folder is a root Folder by virtue of
                // its being directly in either a Contact or Matter.
                if (_CurrentFolder.ContactId is not null)
                    break;
                
                if (_CurrentFolder.MatterId is not null)
                    break;

                // Bail out if a visited Folder is encountered to protect against any nodal
                // weirdness that might exist in the underlying data; this should never 
                // happen, but is a failsafe nonetheless.
                if (!Visited.Add(_CurrentFolder))
                    break;

                // Safe to thread the Folder Name into the Breadcrumb; repeat the process
                // in case there are more parents to this Folder.
                BreadCrumb.Add(_CurrentFolder);
                // A null ParentFolderId ends the loop with the current folder as the outermost
                // name.
                CurrentId = _CurrentFolder.ParentFolderId;
            }

            // Build the Folder Path
            return FolderNames.JoinFolderName(
                BreadCrumb
                    .Select(x => x.Name)
                    .Reverse()
                    .ToList());
        }

        protected override IAsyncEnumerable<Object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
        {
            // A client is created per item and handed to the overload that downloads the content.
            var HttpClient = HttpClientFactory.Create()
                .SendUsingHttpClient();

            return ConvertItemAsync(Input, InputContext, HttpClient);
        }
    }
}
