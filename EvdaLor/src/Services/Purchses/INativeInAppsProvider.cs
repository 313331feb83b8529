/*
 * Contract that refreshes prices for a list of in-apps and reports success as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services.Purchses
{
	interface INativeInAppsProvider
	{
		Task<bool> UpdatePricesAsync(List<InApp> inApps);
	}
}
