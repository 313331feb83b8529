/*
 * Contract for paid and free purchases, each yielding a PurchaseResult that CommitAsync accepts.
 */
using System.Threading.Tasks;

namespace EvdaLor.Services.Purchses
{
	interface INativePurchaseService
	{
		Task<PurchaseResult> Purchase(string tierId, string transactionId);
		PurchaseResult FreePurchase(string transactinId);

		Task<bool> CommitAsync(PurchaseResult result);
	}
}
