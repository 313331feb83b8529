/*
 * Holds a club user id and a receipt-updated flag, both settable.
 */
namespace EvdaLor.Services
{
    public interface ISharedStorage
    {
        int ClubUserId { get; set; }

        bool IsReceiptUpdated { get; set; }
    }
}
