/*
 * Declares the records, requests and endpoints for matters and for their document folders and
 * files. Three endpoints each name their own path fragment. The folder endpoint also ties folders
 * to one matter by turning a container id into a search condition and into a new-folder request.
 * Most of the folder and file types only close the generic document bases over matter-specific key
 * records and add nothing of their own.
 */
namespace CYNOVIA.FenviRex
{
    public record MatterForeignKeysJson
        : ForeignKeysJson
    {
        public long AssignedTo { get; init; }

        public long ActionType { get; init; }

        public long Division { get; init; }

        public string Step { get; init; }

        public long BillSettings { get; init; }
    }


    public record MatterDocumentFolderJson
        : DocumentFolderJson<long, MatterDocumentFolderForeignKeysJson>
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder);
    }

    public record MatterDocumentFolderForeignKeysJson
        : DocumentFolderForeignKeysJson
    {
    }

    public record MatterDocumentFileJson
        : DocumentFileJson<long, MatterDocumentFileForeignKeysJson>
    {
    }

    public record MatterDocumentFileForeignKeysJson
        : DocumentFileForeignKeysJson
    {
    }


    public class MatterDocumentFolderRequest
        : DocumentFolderRequest
    {
    }

    public class MatterDocumentFileRequest
        : DocumentFileRequest
    {
    }


    public class MatterEndpoint
        : Endpoint<MatterRequest, long, MatterJson>
    {
        public override string Fragment
            => "rest/actions";

        /// <summary>
        /// Gives creation its own path, separate from Fragment.
        /// </summary>
        public override string AddFragment
            => "rest/actioncreate";

        public MatterEndpoint()
        {
        }
    }

    public class MatterDocumentFolderEndpoint
        : DocumentFolderEndpoint<MatterDocumentFolderRequest, MatterDocumentFolderJson, MatterDocumentFolderForeignKeysJson>
    {
        public override string Fragment
            => "rest/actionfolders";

        public MatterDocumentFolderEndpoint()
        {
        }

        /// <summary>
        /// Restricts folder searches to one matter: a container id of 42 yields
        /// SearchConditions.MatterId(42).
        /// </summary>
        protected override SearchCondition LimitToContainerId(long ContainerId)
            => SearchConditions.MatterId(ContainerId);

        /// <summary>
        /// Builds a folder request whose Matter_Id is the container id, so a new folder is placed
        /// in that matter.
        /// </summary>
        protected override MatterDocumentFolderRequest CreateChildInContainerId(long ContainerId)
            => new MatterDocumentFolderRequest()
            {
                Matter_Id = ContainerId,
            };
    }

    public class MatterDocumentFileEndpoint
        : Endpoint<MatterDocumentFileRequest, long, MatterDocumentFileJson>
    {
        /// <summary>
        /// Document files use a path of their own, separate from the folder endpoint's path.
        /// </summary>
        public override string Fragment
            => "rest/actiondocuments";

        public MatterDocumentFileEndpoint()
        {
        }
    }
}
