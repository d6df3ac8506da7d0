/*
 * Voucher state and kind enumerations, and Usable is the default value, zero.
 */
namespace Renvetra.Gems.Models.Voucher
{
    public enum VoucherStatus
    {
        Usable,
        Locked,
        Rejected
    }

    public enum VoucherType
    {
        Event,
        Paid
    }
}
