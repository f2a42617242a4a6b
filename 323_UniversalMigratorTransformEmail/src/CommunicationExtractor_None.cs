/*
 * Extractor for inputs with no format-specific handling: it reads nothing from the stream and
 * always returns an empty frame list.
 */
using System.Collections.Generic;
using System.IO;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Email;

internal class CommunicationExtractor_None : CommunicationExtractor
{
    protected override List<Frame> ExtractInternal(Stream Input, string Communication_Id)
    {
        return
        [
        ];
    }
}
