/*
 * Defines immutable records that mirror the service's JSON for stored documents, emails, expense
 * categories, and expense and fee activities. Each value lives in a readonly backing field set
 * through an init accessor, so an instance is filled once by an object initializer or a
 * deserializer and stays fixed afterwards. The document record computes fallbacks: Name falls back
 * to File_Name and File_Size falls back to Size. Several records extend the base debugger display
 * with one identifying value.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record DocumentFileJson : JsonBase, IEquatable<DocumentFileJson>
{
    /// <summary>
    /// The null-forgiving defaults only silence nullability warnings, so these reference fields
    /// stay null until an initializer sets them.
    /// </summary>
    private readonly string _description = default!;
    private readonly string _file_Name = default!;
    /// <summary>
    /// An unset size stays 0, and File_Size treats that as no size at all.
    /// </summary>
    private readonly long _size = default!;
    private readonly string _content_Type = default!;
    private readonly AccountReferenceJson _account_Ref = default!;
    private readonly MatterReferenceJson _matter_Ref = default!;
    private readonly ActivityReference _activity_Ref = default!;

    public string Description { get => _description; init => _description = value; }
    public string File_Name { get => _file_Name; init => _file_Name = value; }
    public long Size { get => _size; init => _size = value; }
    public string Content_Type { get => _content_Type; init => _content_Type = value; }
    public AccountReferenceJson Account_Ref { get => _account_Ref; init => _account_Ref = value; }
    public MatterReferenceJson Matter_Ref { get => _matter_Ref; init => _matter_Ref = value; }
    public ActivityReference Activity_Ref { get => _activity_Ref; init => _activity_Ref = value; }
    /// <summary>
    /// Null here means no name was given, and the Name getter then uses the file name, so a
    /// document with only File_Name "a.pdf" reports Name "a.pdf".
    /// </summary>
    private readonly string? _name;
    /// <summary>
    /// Only null triggers the fallback: with no File_Size and Size 2048 the getter gives 2048, and
    /// with Size 0 it gives null. An explicit File_Size of 0 is kept as 0.
    /// </summary>
    private readonly long? _file_Size;
    /// <summary>
    /// The document's name with its extension; where the service gives none, its file name.
    /// </summary>
    public string? Name { get => _name ?? _file_Name; init => _name = value; }
    /// <summary>
    /// Whether the entry is a folder of documents rather than a document.
    /// </summary>
    public bool? Is_Folder { get; init; }
    /// <summary>
    /// The id of the folder that holds the entry.
    /// </summary>
    public string? Parent_Id { get; init; }
    /// <summary>
    /// The file's length in bytes; where the service gives none, its size, when that is above nought.
    /// </summary>
    public long? File_Size { get => _file_Size ?? (_size > 0 ? _size : null); init => _file_Size = value; }
    public bool? Is_Encrypted { get; init; }
    /// <summary>
    /// Adds the description to whatever the base builder already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(".Description", Description);
    /// <summary>
    /// A parameterless constructor lets object initializers and deserializers fill the init-only
    /// properties.
    /// </summary>
    public DocumentFileJson() : base()
    {
    }
}

public record EmailCommunicationJson : JsonBase, IEquatable<EmailCommunicationJson>
{
    private readonly AccountReferenceJson _account_Ref = default!;
    private readonly MatterReferenceJson _matter_Ref = default!;
    private readonly EmailAddressReferenceJson _from = default!;
    /// <summary>
    /// The lists are nullable so a list the payload leaves out can stay null instead of becoming an
    /// empty array.
    /// </summary>
    private readonly ImmutableArray<EmailAddressReferenceJson>? _to;
    private readonly ImmutableArray<EmailAddressReferenceJson>? _cC;
    private readonly ImmutableArray<DocumentFileReferenceJson>? _attachments;
    /// <summary>
    /// Nullable, so an email without a date keeps null rather than a default timestamp.
    /// </summary>
    private readonly DateTimeOffset? _date;
    private readonly string _subject = default!;
    private readonly string _body_Text = default!;
    private readonly string _body_Html = default!;
    private readonly string _external_Message_Id = default!;
    private readonly string _external_Thread_Id = default!;

    public AccountReferenceJson Account_Ref { get => _account_Ref; init => _account_Ref = value; }
    public MatterReferenceJson Matter_Ref { get => _matter_Ref; init => _matter_Ref = value; }
    public EmailAddressReferenceJson From { get => _from; init => _from = value; }
    public ImmutableArray<EmailAddressReferenceJson>? To { get => _to; init => _to = value; }
    public ImmutableArray<EmailAddressReferenceJson>? CC { get => _cC; init => _cC = value; }
    public ImmutableArray<DocumentFileReferenceJson>? Attachments { get => _attachments; init => _attachments = value; }
    public DateTimeOffset? Date { get => _date; init => _date = value; }
    public string Subject { get => _subject; init => _subject = value; }
    public string Body_Text { get => _body_Text; init => _body_Text = value; }
    public string Body_Html { get => _body_Html; init => _body_Html = value; }
    public string External_Message_Id { get => _external_Message_Id; init => _external_Message_Id = value; }
    public string External_Thread_Id { get => _external_Thread_Id; init => _external_Thread_Id = value; }
    /// <summary>
    /// Labels the email in the debugger by its subject.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(".Subject", Subject);
    public EmailCommunicationJson() : base()
    {
    }
}

/// <summary>
/// A named category that expense activities refer to through Expense_Category_Ref.
/// </summary>
public record ExpenseCategoryJson : JsonBase, IEquatable<ExpenseCategoryJson>
{
    private readonly string _name = default!;

    public string Name { get => _name; init => _name = value; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(".Name", Name);
    public ExpenseCategoryJson() : base()
    {
    }
}

/// <summary>
/// Inherits the shared activity fields from ActivityJson and adds the expense category and its
/// amount.
/// </summary>
public record ExpenseActivityJson : ActivityJson, IEquatable<ExpenseActivityJson>
{
    private readonly ExpenseCategoryReferenceJson _expense_Category_Ref = default!;
    /// <summary>
    /// The amount stays 0 when the payload gives none.
    /// </summary>
    private readonly decimal _amount = default!;

    public ExpenseCategoryReferenceJson Expense_Category_Ref { get => _expense_Category_Ref; init => _expense_Category_Ref = value; }
    public decimal Amount { get => _amount; init => _amount = value; }
    public ExpenseActivityJson() : base()
    {
    }
}

/// <summary>
/// Inherits the shared activity fields from ActivityJson and adds a quantity, a unit price and the
/// item billed. No total is stored.
/// </summary>
public record FeeActivityJson : ActivityJson, IEquatable<FeeActivityJson>
{
    /// <summary>
    /// Both the quantity and the price stay 0 when the payload gives none.
    /// </summary>
    private readonly decimal _qty = default!;
    private readonly decimal _price = default!;
    private readonly ItemReferenceJson _item_Ref = default!;

    public decimal Qty { get => _qty; init => _qty = value; }
    public decimal Price { get => _price; init => _price = value; }
    public ItemReferenceJson Item_Ref { get => _item_Ref; init => _item_Ref = value; }
    public FeeActivityJson() : base()
    {
    }
}
