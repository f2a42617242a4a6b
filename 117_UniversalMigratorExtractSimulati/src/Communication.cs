using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Represents an email communication sent by a person in the simulated office.
/// </summary>
public class Communication
{
    /// <summary>
    /// The matter this communication belongs to.
    /// </summary>
    public required Matter Matter { get; init; }

    /// <summary>
    /// The sender.
    /// </summary>
    public required Person From { get; init; }

    /// <summary>
    /// The recipients.
    /// </summary>
    public required List<Person> To { get; init; }

    /// <summary>
    /// The CC recipients, if any.
    /// </summary>
    public List<Person> Cc { get; init; } = new();

    /// <summary>
    /// The sender's email address, used when the email was sent.
    /// </summary>
    public required string FromAddress { get; init; }

    /// <summary>
    /// The recipients' email addresses, used when the email was sent.
    /// </summary>
    public required List<EmailAddress> ToAddress { get; init; }

    /// <summary>
    /// The CC'd email addresses, if any.
    /// </summary>
    public List<EmailAddress> CcAddress { get; init; } = new();

    /// <summary>
    /// The documents attached to the email.
    /// </summary>
    public List<DocumentFile> Documents { get; } = new();

    /// <summary>
    /// The documents pending for the email.
    /// </summary>
    public List<DocumentFile> Pending { get; } = new();

    /// <summary>
    /// The subject.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// The body of the letter, in a prose form the sender could keep on file.
    /// </summary>
    public required TextVariant2 Letter { get; init; }

    /// <summary>
    /// The text of the email, with a header and a signature.
    /// </summary>
    public required string Body { get; init; }

    /// <summary>
    /// The work this email was part of.
    /// </summary>
    public required CalendarEvent Work { get; init; }

    /// <summary>
    /// The email this one was sent in reply to, if any.
    /// </summary>
    public Communication? InReplyTo { get; init; }

    /// <summary>True once the email has left the sender's outbox.</summary>
    public bool Delivered { get; internal set; }

    /// <summary>When the email went out.</summary>
    public DateTime SentOn => Work.TillDate;

    /// <summary>The full text of the email.</summary>
    public string Message
    {
        get
        {
            // The parent subject is shown as stored, so it can itself begin with "Re: ".
            string thread = InReplyTo is null ? "" : "\r\nIn reply to: " + InReplyTo.Subject;
            // The CC list joins onto the end of the To line, and appears only when there are
            // copied addresses.
            string copies = CcAddress.Count == 0 ? "" : "\r\nCC: " + string.Join(", ", CcAddress.Select(Display));
            // Attachments follow the body after a blank line, one "name.extension" per line.
            string attachments = Documents.Count == 0 ? "" : "\r\n\r\n" + string.Join("\r\n", Documents.Select(file => file.Name + "." + file.Extension));

            // Header order is From, To, CC, Date, Subject and In reply to, then a blank line and
            // the body. The escaped colons in the date format stay literal colons whatever the
            // culture's time separator.
            return "From: " + FromAddress + "\r\n" +
                   "To: " + string.Join(", ", ToAddress.Select(Display)) + copies + "\r\n" +
                   "Date: " + SentOn.ToString("ddd, dd MMM yyyy HH\\:mm\\:ss zzz") + "\r\n" +
                   "Subject: " + Subject + thread + "\r\n" +
                   "\r\n" +
                   Body + attachments;
        }
    }

    /// <summary>Writes an email from <paramref name="from"/> to <paramref name="to"/>.</summary>
    public static Communication Write(Matter matter, Person from, List<Person> to, string subject,
        CalendarEvent work, Communication? inReplyTo = null, List<Person>? cc = null)
    {
        string addressees = string.Join(" & ", to.Select(NameFor));
        string case_ = matter.Client.FullName + " (" + matter.Intake.MatterType.Name + ")";
        // A subject ending in '.' or '?' is used as is. Otherwise a full stop is added, so "Fee
        // estimate" becomes "Fee estimate.".
        string letterOn = subject.EndsWith('.') || subject.EndsWith('?') ? subject : subject + ".";
        // The root is used so the reference reads "Further to Fee estimate." rather than repeating
        // stacked "Re: " prefixes.
        string? aboutReply = inReplyTo is null ? null : Root(inReplyTo.Subject);
        string body = aboutReply is null ? letterOn : letterOn + " Further to " + aboutReply + ".";
        string words = EmailLetter.Choose(from.Dice, subject, case_, body);
        TextVariant2 letter = ScenarioText.ProseVariant(words);
        // A null cc becomes an empty list, so CcAddress and Message both see no copies.
        List<Person> copyList = cc ?? new List<Person>();

        string text =
            "Dear " + addressees + ",\r\n\r\n" +
            ScenarioText.Line(letter, from.WritingStyle, from.Dice, words) + "\r\n\r\n" +
            Sign(from, matter);

        return new Communication
        {
            Matter = matter,
            From = from,
            To = to,
            Cc = copyList,
            FromAddress = Display(AddressOf(from)),
            ToAddress = to.Select(AddressOf).ToList(),
            CcAddress = copyList.Select(AddressOf).ToList(),
            Subject = OnThread(subject, inReplyTo),
            Letter = letter,
            Body = text,
            Work = work,
            InReplyTo = inReplyTo
        };
    }

    /// <summary>Marks the subject as an answer to what it refers to.</summary>
    public static string OnThread(string subject, Communication? reply)
    {
        if (reply is null) return subject;
        // When there is a reply, the new subject comes from the reply's root, not from subject.
        // There is always exactly one "Re: ", so replying to "Re: Re: X" gives "Re: X".
        return "Re: " + Root(reply.Subject);
    }

    private static string Root(string subject)
    {
        // The comparison is ordinal and case-sensitive, so "RE: " or "re: " is left in place. The
        // loop removes any number of repeated prefixes.
        while (subject.StartsWith("Re: ", StringComparison.Ordinal))
            subject = subject.Substring("Re: ".Length);
        return subject;
    }

    private static string NameFor(Person person)
    {
        // Clients are addressed by first name, and this is checked before any other form of
        // address.
        if (person is Client) return person.FirstName;

        // Any gender other than Male is addressed as "Ms ".
        return person switch
        {
            Contact contact when contact.Role == ContactRoles.Judge => "Your Honour " + person.LastName,
            _ => (person.Gender == Gender.Male ? "Mr " : "Ms ") + person.LastName
        };
    }

    private static string Sign(Person from, Matter matter)
    {
        // Contacts without an office, and any other person, sign with their full name only.
        return from switch
        {
            Staff staff => Letterhead(staff.FullName, staff.Role.Name + ", " + matter.Firm.Name,
                staff.Location.Address, staff.Location.Phone, staff.BarNumber),
            Contact { Office: { } workplace } contact => Letterhead(contact.FullName, contact.Role.Name + ", " + workplace.Name,
                workplace.Address, workplace.Phone, contact.BarNumber),
            _ => from.FullName
        };
    }

    private static string Letterhead(string name, string role, PostalAddress address, PhoneNumber phone, string barNumber)
    {
        string signature = name + "\r\n" + role + "\r\n" + address.Block + "\r\n" + phone.Number;
        // The bar number is added only when it is non-empty.
        return barNumber.Length == 0 ? signature : signature + " (" + barNumber;
    }

    private static string Display(EmailAddress email) => email.Owner.Name + " <" + email.Address + ">";

    private static EmailAddress AddressOf(Person person)
    {
        // A client with no email falls through to the home address; the first listed email wins
        // otherwise.
        return person switch
        {
            Client client when client.Emails.Count > 0 => client.Emails[0],
            Staff staff => staff.Email,
            Contact { WorkEmail: { } email } => email,
            _ => person.HomeEmailAddress()
        };
    }
}
