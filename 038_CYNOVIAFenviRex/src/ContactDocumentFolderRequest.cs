/*
 * Contact document folder request that adds nothing to DocumentFolderRequest apart from its own
 * distinct type.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class ContactDocumentFolderRequest
    : DocumentFolderRequest
{
}
