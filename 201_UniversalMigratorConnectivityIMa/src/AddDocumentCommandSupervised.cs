/*
 * Extends the add-document command with three supervised settings: a mode, a document id and a
 * document version. GetNextContent takes the content that AddDocumentCommand builds and appends
 * these settings under snake-case keys. GetSupervisedMode is passed along with the mode and maps
 * the enum to upper-case text.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;
public record AddDocumentCommandSupervised : AddDocumentCommand
{
    public Optional<AddDocumentCommand.SupervisedMode> Supervised_Mode { get; init => field = value; } = new();
    public Optional<long> Supervised_DocumentId { get; init => field = value; } = new();
    public Optional<long> Supervised_DocumentVersion { get; init => field = value; } = new();
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddProperty(this.Supervised_Mode, "supervised_mode", GetSupervisedMode, true)
                                    .AddProperty(this.Supervised_DocumentId, "supervised_documentId")
                                    .AddProperty(this.Supervised_DocumentVersion, "supervised_documentVersion");
    }
    /// <summary>
    /// Any value outside the three listed cases, such as an integer cast to the enum, throws
    /// NotImplementedException and produces no text.
    /// </summary>
    private static string GetSupervisedMode(AddDocumentCommand.SupervisedMode Input)
    {
        return Input switch
        {
            AddDocumentCommand.SupervisedMode.Create => "CREATE",
            AddDocumentCommand.SupervisedMode.Overwrite => "OVERWRITE",
            AddDocumentCommand.SupervisedMode.Specify => "SPECIFY",
            _ => throw new NotImplementedException(),
        };
    }
}
