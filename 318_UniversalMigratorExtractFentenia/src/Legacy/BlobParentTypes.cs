/*
 * Maps legacy parent type codes, read from the Media table's ParentType column by Blob's parser,
 * to BlobParentType values.
 */
using System;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal static class BlobParentTypes
    {
        /// <summary>
        /// The codes are sparse: 1 to 15 are contiguous, while others such as 18, 107, 183 and the
        /// 1001 to 1021 range are scattered. Any gap, for example 16, 20 or 1005, falls through to
        /// Unknown, as does null. A new legacy parent type therefore needs its own arm here and a
        /// matching BlobParentType member.
        /// </summary>
        public static BlobParentType Parse(Int64? Input) => Input switch
        {
            1 => BlobParentType.People,
            2 => BlobParentType.File,
            3 => BlobParentType.Event,
            4 => BlobParentType.Note,
            5 => BlobParentType.TimeEntry,
            6 => BlobParentType.Communication,
            7 => BlobParentType.PhoneCall,
            8 => BlobParentType.PhoneMessage,
            9 => BlobParentType.Email,
            10 => BlobParentType.Document,
            11 => BlobParentType.CustomRecords,
            12 => BlobParentType.LibraryPage,
            13 => BlobParentType.CustomField,
            14 => BlobParentType.Firm,
            15 => BlobParentType.Expense,
            18 => BlobParentType.MobilePref,
            19 => BlobParentType.Favorite,
            25 => BlobParentType.FenteniaMessage,
            26 => BlobParentType.GooglePref,
            30 => BlobParentType.DocumentHistory,
            70 => BlobParentType.FileType,
            107 => BlobParentType.OfficePref,
            161 => BlobParentType.Sticky,
            183 => BlobParentType.BillingCode,
            184 => BlobParentType.UTBMSActivity,
            200 => BlobParentType.Reminder,
            201 => BlobParentType.SearchQuery,
            1001 => BlobParentType.Bill,
            1002 => BlobParentType.Trust,
            1003 => BlobParentType.GeneralRetainer,
            1004 => BlobParentType.ARInvoice,
            1010 => BlobParentType.GLAccountTransaction,
            1011 => BlobParentType.GLAccount,
            1020 => BlobParentType.BillAdjustment,
            1021 => BlobParentType.BillPayment,
            _ => BlobParentType.Unknown,
        };
    }
}
