using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Structure with settings public to a feed whose response to GET is TaskEntryGetResponseJson.
/// </summary>
public record TaskEntryRequestJson : BaseRequestJson {
  /// <summary>
  /// Optional lets an unset date be left out of the body, while a set null can still be sent.
  /// </summary>
  public Optional<DateTimeOffset?> StartDateUtc {
    get;
    init;
  } = new();

  public Optional<DateTimeOffset?> DueDateUtc {
    get;
    init;
  } = new();

  /// <summary>
  /// Event type ID (Call, Meeting, and so on). The other, Event Sub-Type, is matched per entity, as you can
  /// see in Quick Add Event for each entity. The ID can be retrieved from the SimpleLaw database.
  /// </summary>
  public Optional<string?> EventTypeId {
    get;
    init;
  } = new();

  /// <summary>
  /// ID of the entity the task is for.
  /// </summary>
  public Optional<string?> ForEntityId {
    get;
    init;
  } = new();

  /// <summary>
  /// ID of the person the task is with. This is not a target.
  /// </summary>
  public Optional<string?> WithEntityId {
    get;
    init;
  } = new();

  /// <summary>
  /// This goes with ParentId.
  /// </summary>
  public Optional<string?> ParentType {
    get;
    init;
  } = new();

  /// <summary>
  /// The ID of another item that's meant to be used for the History.
  /// </summary>
  public Optional<string?> ParentId {
    get;
    init;
  } = new();

  /// <summary>
  /// The title of the task.
  /// </summary>
  public Optional<string?> Subject {
    get;
    init;
  } = new();

  /// <summary>
  /// The description of the task.
  /// </summary>
  public Optional<string?> Description {
    get;
    init;
  } = new();

  /// <summary>
  /// Takes the value High, Medium or Low. Use matching letter case.
  /// </summary>
  public Optional<string?> Priority {
    get;
    init;
  } = new();

  /// <summary>
  /// Enter 100 for completed. Enter 0 for not started. Enter a percent in quotes for partial completion.
  /// </summary>
  public Optional<string?> Stage {
    get;
    init;
  } = new();

  /// <summary>
  /// Starts from the base content so inherited fields come first; an empty object stands in when
  /// the base has none.
  /// </summary>
  protected override ExpandoObject? GetNextContent() =>
    (base.GetNextContent() ?? new ExpandoObject())
      .AddProperty<DateTimeOffset?, DateTime?>(StartDateUtc, nameof(StartDateUtc), RequestJson.UtcDateTimeConverter, true)
      .AddProperty<DateTimeOffset?, DateTime?>(DueDateUtc, nameof(DueDateUtc), RequestJson.UtcDateTimeConverter, true)
      .AddProperty(EventTypeId, nameof(EventTypeId))
      .AddProperty(ForEntityId, nameof(ForEntityId))
      .AddProperty(WithEntityId, nameof(WithEntityId))
      .AddProperty(ParentType, nameof(ParentType))
      .AddProperty(ParentId, nameof(ParentId))
      .AddProperty(Subject, nameof(Subject))
      .AddProperty(Description, nameof(Description))
      .AddProperty(Priority, nameof(Priority))
      .AddProperty(Stage, nameof(Stage));

  public override string ToString() {
    StringBuilder Builder = new();
    _ = Builder.Append(nameof(TaskEntryRequestJson));
    _ = Builder.Append(" { ");
    if (PrintMembers(Builder)) _ = Builder.Append(' ');
    _ = Builder.Append('}');
    return Builder.ToString();
  }
  /// <summary>
  /// Every field is printed, set or not; a new property must be added here and in GetNextContent by
  /// hand.
  /// </summary>
  protected override bool PrintMembers(StringBuilder builder) {
    if (base.PrintMembers(builder)) _ = builder.Append(", ");
    _ = builder.Append("StartDateUtc = ");
    _ = builder.Append (StartDateUtc);
    _ = builder.Append(", ");
    _ = builder.Append("DueDateUtc = ");
    _ = builder.Append (DueDateUtc);
    _ = builder.Append(", ");
    _ = builder.Append("EventTypeId = ");
    _ = builder.Append (EventTypeId);
    _ = builder.Append(", ");
    _ = builder.Append("ForEntityId = ");
    _ = builder.Append (ForEntityId);
    _ = builder.Append(", ");
    _ = builder.Append("WithEntityId = ");
    _ = builder.Append (WithEntityId);
    _ = builder.Append(", ");
    _ = builder.Append("ParentType = ");
    _ = builder.Append (ParentType);
    _ = builder.Append(", ");
    _ = builder.Append("ParentId = ");
    _ = builder.Append (ParentId);
    _ = builder.Append(", ");
    _ = builder.Append("Subject = ");
    _ = builder.Append (Subject);
    _ = builder.Append(", ");
    _ = builder.Append("Description = ");
    _ = builder.Append (Description);
    _ = builder.Append(", ");
    _ = builder.Append("Priority = ");
    _ = builder.Append (Priority);
    _ = builder.Append(", ");
    _ = builder.Append("Stage = ");
    _ = builder.Append (Stage);
    return true;
  }
}
