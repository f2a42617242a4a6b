// ReSharper disable All

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    #region UsingDirectives

    #endregion

    public partial record PhoneNumberJson : JsonBase, System.IEquatable<PhoneNumberJson>
    {
        #region Properties

        #region string Id;

        /// <summary>
        /// Backing field for <see cref="Id"/>
        /// </summary>
        private string _id;

        public string Id { get => _id; set => _id = value; }

        #endregion
        #region PhoneType? PhoneType;

        /// <summary>
        /// Backing field for <see cref="PhoneType"/>
        /// </summary>
        private global::UniversalMigrator.Connectivity.FirmCentral.Contacts.PhoneType? _phoneType;

        public global::UniversalMigrator.Connectivity.FirmCentral.Contacts.PhoneType? PhoneType { get => _phoneType; set => _phoneType = value; }

        #endregion
        #region string PhoneNumber;

        /// <summary>
        /// Backing field for <see cref="PhoneNumber"/>
        /// </summary>
        private string _phoneNumber;

        public string PhoneNumber { get => _phoneNumber; set => _phoneNumber = value; }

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
        protected PhoneNumberJson(PhoneNumberJson original)
            : base(original)
        {
            _id = original._id;
            _phoneType = original._phoneType;
            _phoneNumber = original._phoneNumber;
            _isPrimary = original._isPrimary;
        }
        #endregion
        #region Default Constructor
        public PhoneNumberJson()
        {
        }
        #endregion


        #region Data Comparison Override

        protected override System.Type EqualityContract
        {
            get { return typeof(PhoneNumberJson); }
        }

        public virtual bool Equals(PhoneNumberJson other)
        {
            return ReferenceEquals(this, other)
                   || base.Equals(other)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Id, other.Id)
                   && System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.PhoneType?>.Default.Equals(this.PhoneType, other.PhoneType)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.PhoneNumber, other.PhoneNumber)
                   && System.Collections.Generic.EqualityComparer<bool?>.Default.Equals(this.IsPrimary, other.IsPrimary);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._id);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.PhoneType?>.Default.GetHashCode(this._phoneType);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._phoneNumber);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(this._isPrimary);
                return hashCode;
            }
        }

        #endregion
    }

    #region Initializer
    #endregion
}
