/*
 * Subscription periods: Monthly or Annual, numbered from zero.
 */
namespace EvdaLor.DataModel
{
    public enum SubscriptionType
    {
		Monthly,
		Annual
    }
}
