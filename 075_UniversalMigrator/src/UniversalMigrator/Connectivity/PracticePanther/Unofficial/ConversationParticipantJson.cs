/*
 * Immutable record for one conversation participant that references a contact, a user or both,
 * with a last-read time and a numeric status.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ConversationParticipantJson : DisplayRecord
{
  public UserReferenceJson? Contact { get; init; }

  public UserReferenceJson? User { get; init; }

  public DateTimeOffset? LastReadDate { get; init; }

  public int Status { get; init; }

  /// <summary>
  /// Either name is null when its reference is absent.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add([Contact?.DisplayName, User?.DisplayName]);
}
