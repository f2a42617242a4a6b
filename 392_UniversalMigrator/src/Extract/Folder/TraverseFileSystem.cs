using System;
using System.Buffers;
using System.Collections.Immutable;
using System.Linq;
using System.Web;
using UniversalMigrator.Agents;
using UniversalMigrator.Exceptions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// An extract agent that imports folders and files from the file system
/// </summary>
public record TraverseFileSystem : DisplayRecord
{
    /// <summary>
    /// The full path of the source.
    /// This can refer to one or more files on the file system.
    /// If no filters are supplied, the root path will be loaded
    /// </summary>
    public required string SourcePath
    {
        // Required with init only, so every instance must set it at creation and it cannot change
        // afterwards; the record's with-expression is the way to vary it.
        get;
        init;
    }

    /// <summary>
    /// Delimited by ":" then "." e.g. src:com:google:mail String
    /// </summary>
    public required string IdPrefix
    {
        // The prefix comes first in each generated ID, so two extract agents given the same prefix
        // could produce the same IDs.
        get;
        init;
    }

    /// <summary>
    /// The packet status to give each record that is loaded
    /// </summary>
    public required PacketStatus Status
    {
        get;
        init;
    }

    /// <summary>
    /// Include all folders.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder
    {
        get;
        init;
    }

    /// <summary>
    /// Include all files.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile
    {
        get;
        init;
    }

    /// <summary>
    /// Include the file stream for each file that is included.
    /// </summary>
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        get;
        init;
    }

    /// <summary>
    /// Include a note for each file that is included using the path to the file
    /// </summary>
    public required Include_DocumentFileNote Include_DocumentFileNote
    {
        get;
        init;
    }

    /// <summary>
    /// Include a note for each folder that is included using the path to the file
    /// </summary>
    public required Include_DocumentFolderNote Include_DocumentFolderNote
    {
        get;
        init;
    }

    /// <summary>
    /// The contents of this note is the absolute source path of the element before an ID prefix was determined
    /// This information is record to assist in creating a bidirectional view at a later date.
    /// This shows exactly where the file came from so that it can ultimately be put back in its original location
    /// </summary>
    public required string SourcePath_Note
    {
        // Kept as a separate value from IdPrefix so the original absolute location survives even
        // after the ID prefix rewrites how the element is named.
        get;
        init;
    }

    /// <summary>
    /// If provided create logical relations for all files based upon its relative path
    /// e.g. <see cref="Include_CommunicationRelatedDocumentFile.LinkedDocumentType"/> Communication /> <see cref="CommunicationId"/>
    /// </summary>
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile
    {
        get;
        init;
    }

    /// <summary>
    /// If provided create logical relations for all files based upon its relative path
    /// e.g. <see cref="Include_CommunicationRelatedDocumentFile.LinkedDocumentType"/> Communication /> <see cref="CommunicationId"/>
    /// </summary>
    public required string CommunicationId
    {
        get;
        init;
    }

    /// <summary>
    /// If provided create logical relations for all files based upon its relative path
    /// e.g. <see cref="Include_CommunicationRelatedDocumentFile.LinkedDocumentType"/> Communication /> <see cref="CommunicationId"/>
    /// </summary>
    public required string ParentId
    {
        get;
        init;
    }

    /// <summary>
    /// If provided create logical relations for all files based upon its relative path
    /// e.g. <see cref="Include_CommunicationRelatedDocumentFile.LinkedDocumentType"/> Communication /> <see cref="CommunicationId"/>
    /// This indicates the type for the <see cref="ParentId"/>
    /// </summary>
    public required string ParentType
    {
        get;
        init;
    }

    /// <summary>
    /// If provided, sets the <see cref="PacketDocumentCategory.SourceDocumentCategoryId"/> to the specified value.
    /// </summary>
    public required string DocumentCategoryId
    {
        get;
        init;
    }

    /// <summary>
    /// The list of strings that represent a relative or absolute path.
    /// E.g. C://Temp/Some/Thing//could/be/anything
    /// would be
    /// [
    /// "C:/Temp/Some/Thing/",
    /// "",
    /// "could/",
    /// "be/",
    /// "anything/"
    /// ]
    /// </summary>
    public required ImmutableList<string> RelativePath
    {
        // Empty strings are kept as entries, so a doubled separator gives an empty segment rather
        // than being collapsed; code reading this list has to allow for blanks.
        get;
        init;
    }

    /// <summary>
    /// If the root item is a folder, this will append the RelativePath with only one item.
    /// This means that the folder name will be appended`
    /// </summary>
    public required ImmutableArray<string> IfRootIsFolderAppendPath
    {
        // Applies only when the root is a folder; it is appended to RelativePath as well as, not
        // in place of, the existing segments.
        get;
        init;
    }

    /// <summary>
    /// When the source is a folder, include the name of the folder
    /// AND... when the source is a file, inlcude the filename regardless.
    /// </summary>
    public required bool IfRootIsFolderAppendName
    {
        // Despite the name, a file root always gets its file name appended, whatever this flag
        // holds.
        get;
        init;
    }

    /// <summary>
    /// Errors are raised as exceptions rather than logged errors.
    /// </summary>
    public bool Errors_As_Exceptions
    {
        // Defaults to true while Errors_As_Logs defaults to false, so a record that sets neither
        // raises errors as exceptions.
        get;
        init;
    } = true;

    /// <summary>
    /// Errors are logged within the process and are included in the response of type <see cref="ErrorPacket"/>
    /// </summary>
    public bool Errors_As_Logs
    {
        get;
        init;
    } = false;

    /// <summary>
    /// A filter to determine if a folder should be loaded or not
    /// </summary>
    public Func<TraverseFileSystemContext, bool>? Where_Folder
    {
        // When null, no folder filter is given; per SourcePath, with no filters the root path is
        // loaded.
        get;
        init;
    }

    /// <summary>
    /// A filter to determine if a file should be loaded or not
    /// </summary>
    public Func<TraverseFileSystemContext, bool>? Where_File
    {
        // Evaluated separately from Where_Folder, so a file filter alone does not stop folders
        // from being traversed.
        get;
        init;
    }
}
