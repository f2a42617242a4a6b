namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <summary>
    /// Indicates the role played by an Activity Party within an Activity, for example, sender, to, bcc, cc, or required.
    /// </summary>
    public enum ActivityPartyJsonRole
    {
        /// <summary>
        /// The numbers are explicit because roles are carried as integers; renumbering would
        /// misread stored or received values.
        /// </summary>
        Unknown = 0,
        Email_From = 1,
        Email_To = 2,
        Email_CC = 3,
        Email_BCC = 4,
        Attendee_Required = 5,
        Attendee_Optional = 6,
        Attendee_Chat = 7,
        Organizer = 8,
        Regarding = 9,
        Owner = 10,
        Resource = 11,
        Customer = 12,
    }
}
