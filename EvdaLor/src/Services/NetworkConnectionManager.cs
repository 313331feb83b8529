/*
 * Defines the network connection kinds and an interface that reports the current one.
 */
namespace EvdaLor.Services
{
	public enum NetworkState
	{
		Disconnected = 0,
		Wifi = 1,
		Carrier = 2,
	}
}

namespace EvdaLor.Utils
{
	public interface INetworkConnectionManager
	{
		EvdaLor.Services.NetworkState CurrentState { get; }
	}
}
