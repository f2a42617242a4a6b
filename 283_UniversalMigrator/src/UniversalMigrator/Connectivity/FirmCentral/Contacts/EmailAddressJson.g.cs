// ReSharper disable All

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    #region UsingDirectives

    #endregion

    public partial record EmailAddressJson : JsonBase, System.IEquatable<EmailAddressJson>
    {
        #region Properties

        #region string Id;

        /// <summary>
        /// Backing field for <see cref="Id"/>
        /// </summary>
        private string _id;

        public string Id { get => _id; set => _id = value; }

        #endregion
        #region EmailType? EmailType;

        /// <summary>
        /// Backing field for <see cref="EmailType"/>
        /// </summary>
        private global::UniversalMigrator.Connectivity.FirmCentral.Contacts.EmailType? _emailType;

        public global::UniversalMigrator.Connectivity.FirmCentral.Contacts.EmailType? EmailType { get => _emailType; set => _emailType = value; }

        #endregion
        #region string EmailAddress;

        /// <summary>
        /// Backing field for <see cref="EmailAddress"/>
        /// </summary>
        private string _emailAddress;

        public string EmailAddress { get => _emailAddress; set => _emailAddress = value; }

        #endregion
        #region bool? IsPrimary;

        /// <summary>
        /// Backing field for <see cref="IsPrimary"/>
        /// </summary>
        private bool? _isPrimary;

        public bool? IsPrimary { get => _isPrimary; set => _isPrimary = value; }

        #endregion
        #endregion

        #region Copy Constructor
        protected EmailAddressJson(EmailAddressJson original)
            : base(original)
        {
            _id = original._id;
            _emailType = original._emailType;
            _emailAddress = original._emailAddress;
            _isPrimary = original._isPrimary;
        }
        #endregion
        #region Default Constructor
        public EmailAddressJson()
        {
        }
        #endregion


        #region Data Comparison Override

        protected override System.Type EqualityContract
        {
            get { return typeof(EmailAddressJson); }
        }

        public virtual bool Equals(EmailAddressJson other)
        {
            return ReferenceEquals(this, other)
                   || base.Equals(other)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Id, other.Id)
                   && System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.EmailType?>.Default.Equals(this.EmailType, other.EmailType)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.EmailAddress, other.EmailAddress)
                   && System.Collections.Generic.EqualityComparer<bool?>.Default.Equals(this.IsPrimary, other.IsPrimary);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._id);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.EmailType?>.Default.GetHashCode(this._emailType);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._emailAddress);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(this._isPrimary);
                return hashCode;
            }
        }

        #endregion
    }

    #region Initializer
    #endregion
}
