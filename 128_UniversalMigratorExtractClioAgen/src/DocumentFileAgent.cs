/*
 * Converts each document record into a DocumentFilePacket frame. The frame gets the copied
 * document fields, one parent reference picked from the subject type, the folder path with one
 * reference per subfolder, and tags built from author names followed by the document's tags.
 * Separate includes can add one frame per fully uploaded version and one per custom field value.
 * These extra frames are yielded before the document frame, and each points back to the document
 * by id. Records come from the document synchronizer's API client cache when present, otherwise
 * from the base enumeration.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Agents.AgentDependeny;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentFileAgent : Agent<DocumentJson, Include_Any>
{
    public required DocumentSynchronizer Documents { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

    public required FolderApiCache Folders { protected get; init; }

    /// <summary>
    /// Caps how many documents are converted at once at AgentConcurrency.WebRequests; each document
    /// that has a folder awaits a folder lookup during conversion.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        string? ItemId = $"{Input.Id}";

        // The version and custom field blocks sit inside this check, so turning this include off
        // also suppresses those frames.
        if (Include_DocumentFile.IsEnabled(defaultValue: false))
        {
            Frame<DocumentFilePacket> Output = new();

            Output.Original.Id = ItemId;
            Output.Original.Name = Input.Name ?? throw new EmptyArgumentException();
            // The leading dot is trimmed from the extension: "brief.docx" gives ".docx", then
            // "docx"; a name with no extension gives an empty string.
            Output.Original.Extension = Path.GetExtension(Output.Original.Name).Trim('.');
            Output.Original.Library_Id = Input.Library_Id.ToString();
            Output.Original.Exhibit_Name = Input.Exhibit_Name;
            Output.Original.Exhibit_Date = Input.Exhibit_Date;
            Output.Original.Case_Exhibit_Id = Input.Case_Exhibit_Id;
            Output.Original.Keyword_List = Input.Keyword_List;
            Output.Original.Ad_Subject_List = Input.Ad_Subject_List;
            Output.Original.Add_Date = Input.Add_Date;
            Output.Original.Title = Input.Title;
            Output.Original.Description = Input.Description;
            Output.Original.Access_Privilege = Input.Access_Privilege;
            Output.Original.Alert_List = Input.Alert_List;
            Output.Original.Case_Id = Input.Case_Id;
            Output.Original.Category_Name = Input.Category?.Name;
            Output.Original.Content_Type = Input.Content_Type;
            Output.Original.Date_Last_Mod = Input.Date_Last_Mod;
            Output.Original.Total_Size = Input.Total_Size;
            Output.Original.Document_Type_Name = Input.Document_Type?.Name;
            Output.Original.Extension_Alias = Input.Extension_Alias;
            Output.Original.File_Size = Input.File_Size;
            Output.Original.File_Type_Name = Input.File_Type?.Name;
            Output.Original.Folder_Name = Input.Folder?.Name;
            Output.Original.Matter_Id = Input.Matter_Id;
            Output.Original.MD5_Sum = Input.MD5_Sum;
            Output.Original.Reviewer_Assigned_Name = Input.Reviewer_Assigned?.Name;
            Output.Original.Sequence = Input.Sequence;
            Output.Original.Template = Input.Template;
            Output.Original.Template_Macro = Input.Template_Macro;
            Output.Original.Template_Tag_List = Input.Template_Tag_List;
            Output.Original.Metadata_Changes_Locked_On = Input.Metadata_Changes_Locked_On;
            Output.Original.Metadata_Locked_State_Date = Input.Metadata_Locked_State_Date;
            Output.Original.Metadata_Locked_State_Time = Input.Metadata_Locked_State_Time;
            Output.Original.Content_Changes_Locked_On = Input.Content_Changes_Locked_On;
            Output.Original.Content_Locked_State_Date = Input.Content_Locked_State_Date;
            Output.Original.Content_Locked_State_Time = Input.Content_Locked_State_Time;
            Output.Original.Archived = Input.Archived;
            Output.Original.Downloadable = Input.Downloadable;
            Output.Original.Has_Renditions = Input.Has_Renditions;
            Output.Original.Is_Attachment = Input.Is_Attachment;
            Output.Original.Is_Email = Input.Is_Email;
            Output.Original.Is_Favorite = Input.Is_Favorite;
            Output.Original.Is_Full_Text_Available = Input.Is_Full_Text_Available;
            Output.Original.Is_Inactive = Input.Is_Inactive;
            Output.Original.Live_Link = Input.Live_Link;
            Output.Original.Preferred_Rendition_On = Input.Preferred_Rendition_On;
            Output.Original.Share_On_Publish = Input.Share_On_Publish;
            Output.Original.Starred = Input.Starred;

            Output.Source.Content = Serialize(Input);
            Output.Source.View_Url = GetViewUrl(Input);

            // Maps the subject type text to a location. Null and any unlisted value both throw
            // NotSupportedException, so such a document fails conversion rather than being emitted
            // without a parent.
            Location_Type LocationType = Input.Subject_Type switch
            {
                "Associates::Member" => Location_Type.Associate,
                "CaseMgmt::Case" => Location_Type.Matter,
                "Collab::Editorial" => Location_Type.Project,
                null => throw new NotSupportedException($"{nameof(Input.Subject_Type)}: {Input.Subject_Type}"),
                _ => throw new NotSupportedException($"{nameof(Input.Subject_Type)}: {Input.Subject_Type}"),
            };

            Output.Original.Location_Type = LocationType;

            // Each mapped location adds exactly one ParentPacket that carries Subject_Id in the id
            // field matching that location.
            switch (LocationType)
            {
                case Location_Type.Associate:
                    {
                        ParentPacket Parent = new()
                        {
                            Associate_Id = $"{Input.Subject_Id}",
                        };

                        Output.References.Add(Parent);
                        break;
                    }
                case Location_Type.Matter:
                    {
                        ParentPacket Parent = new()
                        {
                            Matter_Id = $"{Input.Subject_Id}",
                        };

                        Output.References.Add(Parent);
                        break;
                    }
                case Location_Type.Project:
                    {
                        ParentPacket Parent = new()
                        {
                            Project_Id = $"{Input.Subject_Id}",
                        };

                        Output.References.Add(Parent);
                        break;
                    }
                default:
                    throw new NotSupportedException($"{nameof(Location_Type)}: {LocationType}");
            }

            // Input.Folder supplies only the id here; the full folder record comes from the folder
            // cache. If the lookup returns null, Parent_Path and the subfolder references stay
            // unset.
            if (Input.Folder is not null)
            {
                FolderJson? Folder = await Folders.GetByIdAsync(Input.Folder.Id).ConfigureAwait(ConfigureAwaitOptions.None);

                if (Folder is not null)
                {
                    // The names returned by CreatePath are joined with '/', for example "Clients"
                    // and "Smith" become "Clients/Smith".
                    IEnumerable<string> Path = Folder
                        .CreatePath(x => x.Name);

                    Output.Original.Parent_Path = string.Join('/', Path);

                    // Every entry in the looked-up folder's Folders list becomes a separate
                    // ParentPacket with its name, id, tab type and file count; a null list adds
                    // none.
                    foreach (FolderJson Item in Folder.Folders ?? [])
                    {
                        ParentPacket Parent = new()
                        {
                            Name = Item.Name,
                            Parent_Folder_Id = $"{Item.Id}",
                            Folder_Tab_Type = Item.Tab_Type,
                            File_Count = Item.File_Count
                        };

                        Output.References.Add(Parent);
                    }
                }
            }

            // Author names are computed once and reused for the version frames. The null-forgiving
            // operator lets a null name pass through into the array.
            string[]? AuthorLists = Input.Author_List?
                .Select(x => x.Name!)
                .ToArray();

            // Authors come first and document tags are appended after them: authors ["A"] with
            // tags ["x","y"] give ["A","x","y"]. With neither present, the tags are an empty
            // array.
            Output.Tags = [.. AuthorLists ?? []];

            if (Input.Tag_List is not null)
                Output.Tags = Output.Tags.Concat(Input.Tag_List).ToImmutableArray();

            if (Include_DocumentFileVersion.IsEnabled(defaultValue: false))
            {
                // Keeps only versions whose Fully_Uploaded is true, so false and null are dropped.
                // For a repeated Id it keeps the first occurrence, then orders by Version_Number
                // ascending: ids 7(v2), 5(v1), 7(v2) give [5, 7].
                ImmutableList<DocumentVersionJson> Versions = [.. (Input.Document_Versions ?? [])
                    .Where(x => x.Fully_Uploaded == true)
                    .GroupBy(x => x.Id)
                    .Select(G => new { G, V = G.First() })
                    .OrderBy(x => x.V.Version_Number)
                    .Select(x => x.V)];

                // Each kept version whose number differs from the latest version's number adds a
                // file name reference to the document frame. The version matching the latest is
                // left out of these references.
                Output.References.AddRange(Versions
                    .Where(x => x.Version_Number != Input.Latest_Document_Version?.Version_Number)
                    .Select(x => new ParentPacket { File_Name = x.File_Name }));

                foreach (DocumentVersionJson Version in Versions)
                {
                    Frame<DocumentFileVersionPacket> VOutput = new();

                    // The version id joins the document id and the version id, for example
                    // document 12 and version 34 give "12_Library_34".
                    VOutput.Original.File_Version_Id = $"{Input.Id}_Library_{Version.Id}";
                    VOutput.Original.File_Name = Version.File_Name ?? throw new EmptyArgumentException();
                    // The extension comes from the document's name, not the version's file name,
                    // so every version frame carries the document's extension.
                    VOutput.Original.Extension = Path.GetExtension(Input.Name ?? throw new EmptyArgumentException()).Trim('.');
                    VOutput.Original.Content_Type = Version.Content_Type;
                    VOutput.Original.Exhibit_Name = Input.Exhibit_Name;
                    VOutput.Original.Exhibit_Date = Input.Exhibit_Date;
                    VOutput.Original.Case_Exhibit_Id = Input.Case_Exhibit_Id;
                    VOutput.Original.Locked_Action_Status = Version.Locked_Action_Status;
                    VOutput.Original.Locked_On = Version.Locked_On;
                    VOutput.Original.Upload_Progress = Version.Upload_Progress;
                    VOutput.Original.Version_Number = Version.Version_Number;
                    VOutput.Original.File_Size = Version.File_Size;
                    VOutput.Original.MD5_Sum = Version.MD5_Sum;
                    VOutput.Original.File_Stream_Mode = Version.File_Stream_Mode;
                    VOutput.Original.File_Stream_Source_Path = Version.File_Stream_Source_Path;
                    VOutput.Original.File_Stream_Status = Version.File_Stream_Status;
                    VOutput.Original.Editable_Native = Version.Editable_Native;
                    VOutput.Original.Native_Page_Orientation = Version.Native_Page_Orientation;
                    VOutput.Original.Service_Copy_Status = Version.Service_Copy_Status;

                    VOutput.Source.Content = Serialize(Version);
                    VOutput.Source.View_Url = GetViewUrl(Version);

                    // Links the version frame back to its document through the same ItemId used on
                    // the document frame.
                    VOutput.References.Add(new ParentPacket { Document_Id = ItemId });

                    // Versions get the same author and tag list as the document, built separately
                    // for each frame.
                    VOutput.Tags = [.. AuthorLists ?? []];

                    if (Input.Tag_List is not null)
                        VOutput.Tags = VOutput.Tags.Concat(Input.Tag_List).ToImmutableArray();

                    // Version frames are yielded before the document frame, which comes last.
                    yield return WithMeta(VOutput, Input).Create();
                }
            }

            // Custom field values have their own include, apart from the versions.
            if (Include_DocumentFileCustomFieldValue.IsEnabled(defaultValue: false))
            {
                // A null Custom_Field_Values list yields no custom field frames.
                if (Input.Custom_Field_Values is not null)
                {
                    foreach (CustomFieldValueJson CFValue in Input.Custom_Field_Values)
                    {
                        // The id joins the document id and the custom field id; a null
                        // Custom_Field gives "12_" for document 12.
                        string? CFValueId = $"{Input.Id}_{CFValue.Custom_Field?.Id}";

                        Frame<CustomFieldValuePacket> CFVOutput = new();

                        CFVOutput.Original.Id = CFValueId;
                        // Falls back to the field id as text when the field has no name; both are
                        // null when Custom_Field is null.
                        CFVOutput.Original.Field_Name = CFValue.Custom_Field?.Name ?? CFValue.Custom_Field?.Id.ToString();
                        // Value takes priority, then Decimal_Value, then Date_Value as text; if
                        // all three are null, Field_Value is null.
                        CFVOutput.Original.Field_Value = CFValue.Value ?? CFValue.Decimal_Value?.ToString() ?? CFValue.Date_Value?.ToString();
                        CFVOutput.Original.Field_Type = CFValue.Custom_Field?.Field_Type;
                        CFVOutput.Original.Subject_Id = $"{Input.Id}";
                        CFVOutput.Original.Subject_Type = "Document";

                        CFVOutput.Source.Content = Serialize(CFValue);

                        CFVOutput.References.Add(new ParentPacket { Document_Id = ItemId });

                        // Reuses the document frame's tags, which already include the appended
                        // Tag_List entries.
                        CFVOutput.Tags = Output.Tags;

                        // Meta here comes from the custom field value itself rather than from the
                        // document record.
                        yield return WithMeta(CFVOutput, CFValue, MissingFields.Id).Create();
                    }
                }
            }

            // The document frame is yielded after all of its version and custom field frames.
            yield return WithMeta(Output, Input).Create();
        }
    }

    /// <summary>
    /// When ApiClient is null, the chain evaluates to null and the base enumeration is used.
    /// </summary>
    protected override IAsyncEnumerable<DocumentJson>
        GetItemsAsync(CancellationToken Token) =>
        Documents.ApiClient?.Documents.Cache.WhereEnumerableAsync()
        ?? base.GetItemsAsync(Token);
}
