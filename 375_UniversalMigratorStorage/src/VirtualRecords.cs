/*
 * Supplies fixed ids, names and placeholder frames for when migrated data points at records that
 * do not exist or need a synthetic owner. Each nested class covers one record type. Missing
 * variants build a frame from a source id, Default and Internal variants build fixed records, and
 * the Matter classes build container matters whose client is the internal contact. Every frame is
 * built the same way: a new Frame<T> has its existing Original packet filled through a nested
 * object initializer, then Create is called. CreateId joins only non-blank parts, so a blank id
 * simply drops out.
 */
namespace UniversalMigrator.Storage;

public static class VirtualRecords
{
    /// <summary>
    /// Blank parts are removed before JoinSeparator, so CreateId("Unnamed", "") gives just Unnamed.
    /// </summary>
    static string CreateId(params string[] Values) => Values.WhereIsNotBlank().JoinSeparator();

    /// <summary>
    /// These are expression-bodied, so each read returns the literal. INTERNAL_ID,
    /// INTERNAL_REFERENCECODE and INTERNAL_NAME share the same text but remain separate names.
    /// </summary>
    public static string DEFAULT_ID               => "DEFAULT";
    public static string UNKNOWN_ID               => "UNKNOWN";
    public static string UNKNOWN_NAME             => "Unknown";
    public static string INTERNAL_ID              => "INTERNAL";
    public static string INTERNAL_REFERENCECODE   => "INTERNAL";
    public static string INTERNAL_NAME            => "INTERNAL";

    public static class User
    {
        public static class Missing
        {
            /// <summary>
            /// The id doubles as the user name and is also split by UserPacket.ParseName into
            /// first, middle and last names, so a frame exists even for a user no source named.
            /// </summary>
            public static Frame<UserPacket> Frame(string Id)
            {
                UserPacket.ParseName(Id, out var First, out var Middle, out var Last);

                // Original = { ... } assigns into the Original instance that Frame<T> already
                // holds rather than creating a new one, so Frame<T> must construct it. The same
                // applies to ClientContact = { ... } in the matter frames.
                var Output = new Frame<UserPacket>
                {
                    Original =
                    {
                        Id          = Id,
                        FirstName   = First,
                        MiddleName  = Middle,
                        LastName    = Last,
                        UserName    = Id,
                    }
                };

                return Output.Create();
            }
        }

        public static class Unnamed
        {
            /// <summary>
            /// The overloads without parameters pass DEFAULT_ID, so the result joins Unnamed and
            /// DEFAULT.
            /// </summary>
            public static string FirstName()
                => FirstName(DEFAULT_ID);

            public static string FirstName(string Id)
                => CreateId("Unnamed", Id);

            public static string LastName()
                => LastName(DEFAULT_ID);

            public static string LastName(string Id)
                => CreateId("Unnamed", Id);

            public static string FullName()
                => FullName(DEFAULT_ID);

            /// <summary>
            /// Joins the same way as the name parts, using the Unnamed User prefix.
            /// </summary>
            public static string FullName(string Id)
                => CreateId("Unnamed User", Id);

        }
    }

    public static class DocumentCategory
    {
        public static class Default
        {
            /// <summary>
            /// The default category is the Missing frame with id UNKNOWN_ID and a fixed subject,
            /// built through Missing.Frame below.
            /// </summary>
            public static string Id             => VirtualRecords.UNKNOWN_ID;
            public static string Subject        => "Unnamed category";

            public static Frame<DocumentCategoryPacket> Frame()
                => Missing.Frame(Id, Subject);
        }

        public static class Email
        {
            /// <summary>
            /// Id, code and subject share one literal, and this group builds no frame.
            /// </summary>
            public static string Id             => "Email";
            public static string ReferenceCode  => "Email";
            public static string Subject        => "Email";
        }

        public static class Missing
        {
            /// <summary>
            /// With only an id given, the id also serves as the subject, so the subject is never
            /// left unset.
            /// </summary>
            public static Frame<DocumentCategoryPacket> Frame(string Original_Id)
                => Frame(Original_Id, Original_Id);

            public static Frame<DocumentCategoryPacket> Frame(string Original_Id, string Original_Subject)
                => new Frame<DocumentCategoryPacket>
                {
                    Original =
                    {
                        Id       = Original_Id,
                        Subject  = Original_Subject,
                    }
                }
               .Create();
        }
    }

    public static class Contact
    {
        public static class Unnamed
        {
            public static string FirstName()                        => "Unnamed";
            public static string LastName()                         => "Unnamed";

            /// <summary>
            /// Unlike FirstName and LastName, the full name includes the id; for example,
            /// FullName("7") joins Unnamed Contact and 7.
            /// </summary>
            public static string FullName()                         => FullName(DEFAULT_ID);
            public static string FullName(string Id)
                => CreateId("Unnamed Contact", Id);
        }

        public static class Default
        {
            /// <summary>
            /// The default contact uses UNKNOWN_ID and the Company kind, while Missing frames use
            /// the Unknown kind.
            /// </summary>
            public static string Id                                 => UNKNOWN_ID;
            public static string FullName                           => "Unnamed contact";
            public static ContactPacketKind Type                    => ContactPacketKind.Company;

            public static Frame<ContactPacket> Frame()
                => new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id          = Id,
                        FullName    = FullName,
                        Kind        = Type,
                    }
                }
               .Create();
        }

        public static class Missing
        {
            public static string FullName => "Unnamed contact";

            public static Frame<ContactPacket> Frame(string Original_Id)
                => Frame(Original_Id, Original_Id);

            /// <summary>
            /// The full name is stored as given and also split by ParseName. With the one-argument
            /// overload, the id serves as the full name.
            /// </summary>
            public static Frame<ContactPacket> Frame(string Original_Id, string Original_FullName)
            {
                UserPacket.ParseName(Original_FullName, out var First, out var Middle, out var Last);

                return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id          = Original_Id,
                        FullName    = Original_FullName,
                        FirstName   = First,
                        MiddleName  = Middle,
                        LastName    = Last,
                        Kind        = ContactPacketKind.Unknown,
                    }
                }
               .Create();
            }
        }

        public static class Internal
        {
            /// <summary>
            /// Every container matter below puts INTERNAL_ID into ClientContact.Id, which ties them
            /// to the contact this class builds.
            /// </summary>
            public static string Id                                 => INTERNAL_ID;
            public static string ReferenceCode                      => "INTERNAL";
            public static ContactPacketKind Kind                    => ContactPacketKind.Company;
            public static string FullName                           => INTERNAL_NAME;

            public static Frame<ContactPacket> Frame()
                => new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id            = Id,
                        ReferenceCode = ReferenceCode,
                        Kind          = Kind,
                        FullName      = FullName,
                    }
                }
               .Create();
        }
    }
    public static class PracticeArea
    {
        public static class Missing
        {
            public static string Description => "Practice Area";

            public static Frame<PracticeAreaPacket> Frame(string Original_Id)
            {
                // The joined text is passed second, as the Description, and the id also serves as
                // ReferenceCode. For example, id 12 gives a Description joining Practice Area and
                // 12.
                var Original_DisplayNumber  = CreateId(Description, Original_Id);

                return Frame(Original_Id, Original_DisplayNumber);
            }

            public static Frame<PracticeAreaPacket> Frame(string Original_Id, string Original_Description)
                =>  new Frame<PracticeAreaPacket>
                    {
                        Original =
                        {
                            Id              = Original_Id,
                            ReferenceCode   = Original_Id,
                            Description     = Original_Description,
                        }
                    }
                   .Create();
        }
    }

    public static class Matter
    {
        public static class EmailAttachments
        {
            public static string Id             => "EmailAttachments";
            public static string ReferenceCode  => "EmailAttachments";
            public static string Subject        => "Email Attachments";
            public static string Description    => "Email Attachments";

            /// <summary>
            /// The container matters share one shape: active status, a fixed code, subject and
            /// description, and the internal contact as client.
            /// </summary>
            public static Frame<MatterPacket> Frame()
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Id,
                        Status         = PacketStatus.Active,
                        ReferenceCode  = ReferenceCode,
                        Subject        = Subject,
                        Description    = Description,
                        ClientContact  = { Id = Contact.Internal.Id },
                    }
                }
               .Create();

        }

        public static class StandardTemplates
        {
            public static string Id             => "StandardTemplates";
            public static string ReferenceCode  => "Standard Templates";
            public static string Subject        => "Standard matter templates";
            public static string Description    => "Custom attorney document templates";

            public static Frame<MatterPacket> Frame()
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Id,
                        Status         = PacketStatus.Active,
                        ReferenceCode  = ReferenceCode,
                        Subject        = Subject,
                        Description    = Description,
                        ClientContact  = { Id = Contact.Internal.Id },
                    }
                }
               .Create();
        }

        public static class CustomTemplates
        {
            public static string Id             => "CustomTemplates";
            public static string ReferenceCode  => "Custom Templates";
            public static string Subject        => "Custom attorney document templates";
            public static string Description    => "Custom attorney document templates";

            public static Frame<MatterPacket> Frame()
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Id,
                        Status         = PacketStatus.Active,
                        ReferenceCode  = ReferenceCode,
                        Subject        = Subject,
                        Description    = Description,
                        ClientContact  = { Id = Contact.Internal.Id },
                    }
                }
               .Create();
        }

        public static class UnsortedDocuments
        {
            public static string Id             => "UnsortedDocuments";
            public static string ReferenceCode  => "Unsorted Documents";
            public static string Subject        => "Documents";
            public static string Description    => "Unsorted Documents";

            public static Frame<MatterPacket> Frame()
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Id,
                        Status         = PacketStatus.Active,
                        ReferenceCode  = ReferenceCode,
                        Subject        = Subject,
                        Description    = Description,
                        ClientContact  = { Id = Contact.Internal.Id },
                    }
                }
               .Create();
        }

        public static class FirmDocuments
        {
            public static string Id             => "FirmDocuments";
            public static string ReferenceCode  => "Firm Documents";
            public static string Subject        => "Firm Documents";
            public static string Description    => "Legal documents from firm collections etc.";

            /// <summary>
            /// Same shape as the other containers except that Status is not assigned, so it keeps
            /// the packet's own initial value.
            /// </summary>
            public static Frame<MatterPacket> Frame()
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Id,
                        ReferenceCode  = ReferenceCode,
                        Subject        = Subject,
                        Description    = Description,
                        ClientContact  = { Id = Contact.Internal.Id },
                    }
                }
                   .Create();
        }

        public static class PrivateDocuments
        {
            /// <summary>
            /// Both the id and the description come from Frame.AggregateId with a fixed prefix, so
            /// each user id gets its own matter id.
            /// </summary>
            public static string Id(string UserId)                        => UniversalMigrator.Storage.Frame.AggregateId("PrivateDocuments", UserId);
            public static string Description(string UserName)             => UniversalMigrator.Storage.Frame.AggregateId("Private documents for", UserName);

            /// <summary>
            /// Only Id, client, status and description are set; ReferenceCode and Subject keep the
            /// packet's defaults.
            /// </summary>
            public static Frame<MatterPacket> Frame(string UserId, string UserName)
                => new Frame<MatterPacket>
                    {
                        Original =
                        {
                            Id             = Id(UserId),
                            ClientContact  = { Id = Contact.Internal.Id },
                            Status         = PacketStatus.Active,
                            Description    = Description(UserName),
                        }
                    }
                   .Create();
        }

        public static class Missing
        {
            /// <summary>
            /// A missing matter with no id uses UNKNOWN_ID, the same id the default contact and
            /// default category use.
            /// </summary>
            public static string Id             => UNKNOWN_ID;
            public static string Subject        => "Unnamed matter";
            public static string Description    => "Missing Matter";

            public static Frame<MatterPacket> Frame()
                => Frame(UNKNOWN_ID);
            public static Frame<MatterPacket> Frame(string Original_Id)
            {
                // The joined text becomes the Description, not the reference code. It goes in as
                // the third argument, while the id is passed as the display number. So id 42 gives
                // ReferenceCode 42 and a Description joining Missing Matter and 42.
                var Original_DisplayNumber = CreateId(Description, Original_Id);

                return Frame(Original_Id, Original_Id, Original_DisplayNumber);
            }

            /// <summary>
            /// Subject is always the fixed Unnamed matter text, whatever the arguments.
            /// </summary>
            public static Frame<MatterPacket> Frame(string Original_Id, string Original_DisplayNumber, string Original_Description)
                => new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id             = Original_Id,
                        ReferenceCode  = Original_DisplayNumber,
                        Subject        = Subject,
                        Description    = Original_Description,
                    }
                }
                   .Create();
        }
    }

    public static class Invoice
    {
        /// <summary>
        /// Fixed invoice placeholder texts, set once by property initializers rather than rebuilt
        /// on each read.
        /// </summary>
        public static string Billed_But_No_InvoiceId                    { get; } = "Billed But No Invoice";
        public static string No_Invoice_Identifier                      { get; } = "NoIdentifier";
    }

    /// <summary>
    /// The keys of the custom fields that an extractor adds for its own source, grouped by source;
    /// their text is not in this repository, so each gives its own name.
    /// </summary>
    public static class Miscellaneous
    {
        /// <summary>
        /// Each key comes from nameof, so its text equals the member name (Court gives "Court"),
        /// and renaming a member changes the key it yields.
        /// </summary>
        public static class Jalravel
        {
            public static string Contact { get; } = nameof(Contact);
            public static string Court { get; } = nameof(Court);
            public static string DoingBusinessAs { get; } = nameof(DoingBusinessAs);
            public static string Employee { get; } = nameof(Employee);
            public static string Employer { get; } = nameof(Employer);
        }

        /// <summary>
        /// The same nameof rule holds here; for example, CompanyNumber yields "CompanyNumber".
        /// </summary>
        public static class Australia
        {
            public static string BusinessNumber { get; } = nameof(BusinessNumber);
            public static string BusinessType { get; } = nameof(BusinessType);
            public static string CompanyNumber { get; } = nameof(CompanyNumber);
        }
    }

    /// <summary>
    /// Callers import it beside the records above; it holds nothing that they take.
    /// </summary>
    public static class VirtualRecordExtensions
    {
    }
}
