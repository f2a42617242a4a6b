/*
 * Immutable record describing one conversation: its timestamps, message count, last message,
 * linked account and project, creator, participants and deletion flag. Only the subject is added
 * to the debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ConversationListJson : JsonBase
{
  public bool IsConversationSelected { get; init; }

  public DateTimeOffset LastUpdated { get; init; }

  public DateTimeOffset CreatedDateForExportView { get; init; }

  public string LastMessageBody { get; init; } = "";

  public int NumOfMessages { get; init; }

  public DateTimeOffset CreatedDate { get; init; }

  public AccountJson? Account { get; init; }

  public ProjectJson? Project { get; init; }

  public UserReferenceJson? CreatedByUser { get; init; }

  public UserReferenceJson? CreatedByContact { get; init; }

  /// <summary>
  /// Starts as an empty list rather than null when no participants are set.
  /// </summary>
  public ImmutableList<ConversationParticipantJson> Participants { get; init; } = ImmutableList.Create<ConversationParticipantJson>();

  public bool IsDeleted { get; init; }

  public string Subject { get; init; } = "";

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Subject);
}
