using MsgReader.Mime;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Email
{
    internal partial class CommunicationExtractor_Eml
    {
        /// <summary>
        /// One document file and one version per attachment, as the .msg extractor makes them: each
        /// attachment gets an id derived from the communication id, a fixed "0" part and its
        /// position, shared by the file and its version.
        /// </summary>
        private List<Frame> Extract_Documents(string Communication_Id, Message Message)
        {
            var ret = new List<Frame>();
            foreach (var (Index, Attachment) in Message.Attachments.WithIndexes())
            {
                var Related_Document_File_Version_Id = Frame.AggregateId(Communication_Id, "0", $"{Index}");

                Attachment.FileName.Parse().AsNameExt(out var Name, out var Extension);

                ret.Add(new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Related_Document_File_Version_Id,
                        File =
                        {
                            Name = Name,
                            Extension = Extension
                        }
                    }
                });

                ret.Add(new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Id = Related_Document_File_Version_Id,
                        DocumentFile =
                        {
                            Id = Related_Document_File_Version_Id
                        },
                    }
                });
            }
            return ret;
        }
    }
}
