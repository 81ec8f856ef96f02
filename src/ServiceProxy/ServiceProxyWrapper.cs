/*
 * Wraps a WCF ChannelFactory so that each service call runs on a new channel, which is closed when
 * the call succeeds and aborted when it fails. ServiceProxyFactory builds a wrapper from a
 * configuration endpoint name, or from a binding and an address. Configure changes the shared
 * factory, and Use or Return runs a delegate against a channel. Errors caught by the listed catch
 * blocks go first through OnErrorOccurred, which raises ErrorOccurred, and then to the caller's
 * error delegate. The overloads without a delegate rethrow from it, so the failure reaches the
 * caller. Return lets an aborted-channel exception through untouched.
 */
namespace Jalbeno.Framework.ServiceProxy
{
	using System;
	using System.ServiceModel;
	using System.ServiceModel.Channels;

	/// <summary>
	/// Service proxy event args
	/// </summary>
	public class ServiceProxyErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceProxyErrorEventArgs"/> class.
		/// </summary>
		/// <param name="service">service</param>
		/// <param name="exception">exception</param>
		public ServiceProxyErrorEventArgs(Type service, Exception exception)
		{
			// Holds the contract type and the exception that was caught. The wrapper always passes
			// typeof(TProxy) as the service.
			this.Service = service;
			this.Exception = exception;
		}

		/// <summary>
		/// Gets service
		/// </summary>
		public Type Service { get; private set; }

		/// <summary>
		/// Gets exception
		/// </summary>
		public Exception Exception { get; private set; }
	}

	/// <summary>
	/// Service proxy factory
	/// </summary>
	public class ServiceProxyFactory
	{
		/// <summary>
		/// Creates service proxy wrapper using default endpoint name from config file.
		/// </summary>
		/// <typeparam name="TProxy">service proxy type</typeparam>
		/// <returns>service proxy wrapper</returns>
		public static IServiceProxyWrapper<TProxy> Create<TProxy>() where TProxy : class
		{
			// Without a name, the wrapper uses the simple name of TProxy as the endpoint
			// configuration name, so the configuration must contain an endpoint with that name.
			return new ServiceProxyWrapper<TProxy>();
		}

		/// <summary>
		/// Creates service proxy wrapper using given endpoint name from config file.
		/// </summary>
		/// <typeparam name="TProxy">service proxy type</typeparam>
		/// <param name="endpointConfigurationName">name of endpoint</param>
		/// <returns>service proxy wrapper</returns>
		public static IServiceProxyWrapper<TProxy> Create<TProxy>(string endpointConfigurationName)
			where TProxy : class
		{
			return new ServiceProxyWrapper<TProxy>(endpointConfigurationName);
		}

		/// <summary>
		/// Creates service proxy wrapper using given binding and address.
		/// </summary>
		/// <typeparam name="TProxy">service proxy type</typeparam>
		/// <param name="binding">binding</param>
		/// <param name="endpointAddress">endpoint address</param>
		/// <returns>service proxy wrapper</returns>
		public static IServiceProxyWrapper<TProxy> Create<TProxy>(Binding binding, EndpointAddress endpointAddress)
			where TProxy : class
		{
			return new ServiceProxyWrapper<TProxy>(binding, endpointAddress);
		}

		/// <summary>
		/// Uses one timeout for send, open, close and receive. Sets streamed transfer, UTF-8 text,
		/// and int.MaxValue for every size limit and reader quota. With useTLS it builds a
		/// BasicHttpsBinding in transport security mode; otherwise it builds a BasicHttpBinding
		/// with the same settings.
		/// </summary>
		private static Binding GetBinding(bool useTLS, TimeSpan timeOut, WSMessageEncoding messageEncoding)
		{
			if (useTLS)
			{
				return new BasicHttpsBinding(BasicHttpsSecurityMode.Transport)
				{
					SendTimeout = timeOut,
					OpenTimeout = timeOut,
					CloseTimeout = timeOut,
					ReceiveTimeout = timeOut,
					AllowCookies = true,
					BypassProxyOnLocal = false,
					HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
					MessageEncoding = messageEncoding,
					TextEncoding = System.Text.Encoding.UTF8,
					TransferMode = TransferMode.Streamed,
					UseDefaultWebProxy = true,
					MaxBufferSize = int.MaxValue,
					MaxReceivedMessageSize = int.MaxValue,
					MaxBufferPoolSize = int.MaxValue,
					ReaderQuotas =
					{
						MaxArrayLength = int.MaxValue,
						MaxBytesPerRead = int.MaxValue,
						MaxDepth = int.MaxValue,
						MaxStringContentLength = int.MaxValue,
						MaxNameTableCharCount = int.MaxValue
					}
				};
			}
			else
			{
				return new BasicHttpBinding()
				{
					SendTimeout = timeOut,
					OpenTimeout = timeOut,
					CloseTimeout = timeOut,
					ReceiveTimeout = timeOut,
					AllowCookies = true,
					BypassProxyOnLocal = false,
					HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
					MessageEncoding = messageEncoding,
					TextEncoding = System.Text.Encoding.UTF8,
					TransferMode = TransferMode.Streamed,
					UseDefaultWebProxy = true,
					MaxBufferSize = int.MaxValue,
					MaxReceivedMessageSize = int.MaxValue,
					MaxBufferPoolSize = int.MaxValue,
					ReaderQuotas =
					{
						MaxArrayLength = int.MaxValue,
						MaxBytesPerRead = int.MaxValue,
						MaxDepth = int.MaxValue,
						MaxStringContentLength = int.MaxValue,
						MaxNameTableCharCount = int.MaxValue
					}
				};
			}
		}
	}

	internal class ServiceProxyWrapper<TProxy> : IServiceProxyWrapper<TProxy> where TProxy : class
	{
		/// <summary>
		/// One factory per wrapper. Each Use or Return call, and each read of Proxy, creates its
		/// own channel from it.
		/// </summary>
		private readonly ChannelFactory<TProxy> m_channelFactory;

		public ServiceProxyWrapper()
			: this(typeof(TProxy).Name)
		{
		}

		public ServiceProxyWrapper(string endpointConfigurationName)
		{
			this.m_channelFactory = new ChannelFactory<TProxy>(endpointConfigurationName);
		}

		public ServiceProxyWrapper(Binding binding, EndpointAddress endpointAddress)
		{
			this.m_channelFactory = new ChannelFactory<TProxy>(binding, endpointAddress);
		}

		public event EventHandler<ServiceProxyErrorEventArgs> ErrorOccurred;

		/// <summary>
		/// Each read creates and returns a new channel. The wrapper never closes or aborts it, so
		/// that is left to the caller.
		/// </summary>
		public TProxy Proxy => this.m_channelFactory.CreateChannel();

		/// <summary>
		/// Runs the action on the shared factory and returns the same wrapper, so calls can be
		/// chained, as in Create&lt;T&gt;().Configure(f =&gt; ...).Use(...).
		/// </summary>
		public IServiceProxyWrapper<TProxy> Configure(Action<ChannelFactory<TProxy>> action)
		{
			if (action is null)
			{
				throw new ArgumentNullException("action");
			}

			action(this.m_channelFactory);

			return this;
		}

		public void Use(Action<TProxy> action)
		{
			// The handler rethrows, so every failure reaches the caller. Where DoRun would swallow
			// the error, it propagates here, although the channel is still aborted in finally.
			this.Run(action, (ex) => { throw ex; });
		}

		public void Use(Action<TProxy> action, Action<Exception> error)
		{
			if (action is null)
			{
				throw new ArgumentNullException("action");
			}

			if (error is null)
			{
				throw new ArgumentNullException("error");
			}

			this.Run(action, error);
		}

		public virtual void OnErrorOccurred(Type service, Exception exception)
		{
			var error = new System.Text.StringBuilder();
			error.AppendLine(exception.Message);
			error.AppendLine(exception.StackTrace);
			if (exception.InnerException != null)
			{
				error.AppendLine(exception.InnerException.Message);
				error.AppendLine(exception.InnerException.StackTrace);
			}

			// Builds the args from typeof(TProxy) and the exception. With no subscribers nothing
			// is raised. Handlers run synchronously, before the caller's error delegate.
			this.ErrorOccurred?.Invoke(this, new ServiceProxyErrorEventArgs(typeof(TProxy), exception));
		}

		private void Run(Action<TProxy> action, Action<Exception> error)
		{
			// The event is raised before the caller's handler runs, so subscribers see the error
			// even when that handler rethrows.
			this.DoRun(action, (ex) => { this.OnErrorOccurred(typeof(TProxy), ex); error(ex); });
		}

		private void DoRun(Action<TProxy> action, Action<Exception> error)
		{
			// The cast to IClientChannel gives access to Close and Abort. The same object is then
			// cast to TProxy for the action.
			IClientChannel channel = (IClientChannel)this.m_channelFactory.CreateChannel();

			// success becomes true only after Close returns, so a failure inside Close also ends
			// in Abort in the finally block.
			bool success = false;
			try
			{
				action((TProxy)channel);
				channel.Close();
				success = true;
			}
			catch (CommunicationObjectAbortedException ex)
			{
				// Might be caused by user and is a signal to cancen operation
				error(ex);
				// After the handler runs, the aborted exception still propagates, and security
				// failures at 237 do the same. The other listed exceptions are swallowed once the
				// handler returns.
				throw;
			}
			catch (CommunicationObjectFaultedException ex)
			{
				error(ex);
				// Once the handler returns, the exception is swallowed and DoRun returns normally.
				// The same holds for each catch below that does not rethrow.
				channel.Abort();
			}
			catch (System.ServiceModel.Security.MessageSecurityException ex)
			{
				error(ex);
				throw;
			}
			catch (ActionNotSupportedException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (ServerTooBusyException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (EndpointNotFoundException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (FaultException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (CommunicationException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (TimeoutException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (ObjectDisposedException ex)
			{
				// No explicit Abort here; the finally block aborts the channel because success is
				// still false.
				error(ex);
			}
			finally
			{
				// Exceptions not listed above, such as an ArgumentException thrown by the action,
				// skip every handler and propagate. They still pass through here, so the channel
				// is aborted on every failed path.
				if (!success)
				{
					channel.Abort();
				}
			}
		}

		public T Return<T>(Func<TProxy, T> action)
		{
			// Rethrowing from the handler turns each handled error into an exception for the
			// caller instead of a default result.
			return this.Return(action, (ex) => { throw ex; });
		}

		public T Return<T>(Func<TProxy, T> action, Action<Exception> error)
		{
			// Wraps the handler the same way as Run: the event is raised first, then the caller's
			// handler runs.
			return this.DoRun(action, (ex) => { this.OnErrorOccurred(typeof(TProxy), ex); error(ex); });
		}

		/// <summary>
		/// Unlike DoRun, an aborted-channel exception is rethrown without reaching either the
		/// handler or the event.
		/// </summary>
		private T DoRun<T>(Func<TProxy, T> action, Action<Exception> error)
		{
			T result = default(T);

			IClientChannel channel = (IClientChannel)this.m_channelFactory.CreateChannel();

			bool success = false;
			try
			{
				result = action((TProxy)channel);
				channel.Close();
				success = true;
			}
			catch (CommunicationObjectAbortedException)
			{
				// Might be caused by user and is a signal to cancen operation
				throw;
			}
			catch (CommunicationObjectFaultedException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (System.ServiceModel.Security.MessageSecurityException ex)
			{
				error(ex);
				throw;
			}
			catch (ActionNotSupportedException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (ServerTooBusyException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (EndpointNotFoundException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (FaultException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (CommunicationException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (TimeoutException ex)
			{
				error(ex);
				channel.Abort();
			}
			catch (ObjectDisposedException ex)
			{
				error(ex);
			}
			finally
			{
				if (!success)
				{
					channel.Abort();
				}
			}

			// Stays default(T) when a handler swallows the error. For example, Return<int> whose
			// handler only logs an EndpointNotFoundException raises the event, aborts the channel
			// and returns 0.
			return result;
		}
	}
}
