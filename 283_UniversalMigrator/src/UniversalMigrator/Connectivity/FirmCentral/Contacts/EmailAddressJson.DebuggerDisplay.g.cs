// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    public partial record EmailAddressJson
    {
        #region DebuggerDisplay Support

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                    .Id.Add(Id)
                    .Type.Add(this.EmailType)
                    .Data.Add(EmailAddress)
                    .Status.IsDefault(IsPrimary.GetValueOrDefault());
        }


        #endregion
    }
}
