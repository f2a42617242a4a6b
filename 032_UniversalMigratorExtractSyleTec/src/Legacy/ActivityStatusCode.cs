/*
 * Maps each activity status to a fixed integer from 0 to 13; zero, the enum default, reads as
 * Unknown.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy
{
    using System;
    
    internal enum ActivityStatusCode
    {
        Unknown = 0,
        Deleted = 1,
        Queued = 2,
        Draft = 3,
        Locked = 4,
        Finalized = 5,
        Posted = 6,
        Tagged = 7,
        Billed = 8,
        Paid = 9,
        Adjusted = 10,
        Reversed = 11,
        Closed = 12,
        Void = 13,
    }
}
