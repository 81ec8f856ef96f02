/*
 * Contract for working with a WCF service proxy: Configure adjusts the ChannelFactory and returns
 * the wrapper for chaining, Use runs an action on the proxy, and Return runs a function and hands
 * its result back, each optionally with an error callback.
 */
namespace Jalbeno.Framework.ServiceProxy
{
	using System;
	using System.ServiceModel;

	/// <summary>
	/// Service proxy wrapper
	/// </summary>
	/// <typeparam name="TProxy">service proxy type</typeparam>
	public interface IServiceProxyWrapper<TProxy> where TProxy : class
	{
		event EventHandler<ServiceProxyErrorEventArgs> ErrorOccurred;

		TProxy Proxy { get; }

		IServiceProxyWrapper<TProxy> Configure(Action<ChannelFactory<TProxy>> action);

		void Use(Action<TProxy> action);

		void Use(Action<TProxy> action, Action<Exception> error);

		T Return<T>(Func<TProxy, T> action);

		T Return<T>(Func<TProxy, T> action, Action<Exception> error);
	}
}
