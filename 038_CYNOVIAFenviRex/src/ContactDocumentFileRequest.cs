/*
 * Contact document file request that adds nothing to DocumentFileRequest apart from its own
 * distinct type.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class ContactDocumentFileRequest
    : DocumentFileRequest
{
}
