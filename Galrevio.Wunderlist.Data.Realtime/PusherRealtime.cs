/*
 * Puts a Pusher client behind IRealtime, taking the app key from the environment and creating the
 * client only on the first Reconnect, which SubscribeAsync calls each time. Each subscribed
 * channel's events are re-raised as Message with their data, and connection-established events are
 * re-raised as Connected.
 */
using Pusher;
using Pusher.Events;
using System;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Data.Realtime
{
	public class PusherRealtime : IRealtime
	{
		private readonly string _appKey;
		private readonly IConnectionFactory _connectionFactory;

		/// <summary>
		/// Stays null until the first Reconnect and is then kept for every later call.
		/// </summary>
		private Pusher.Pusher _pusher;
		
		public PusherRealtime(IWunderEnvironment environment, IConnectionFactory connectionFactory)
		{
			this._appKey = environment.PusherAppKey;
			this._connectionFactory = connectionFactory;
		}

		public event EventHandler<RealtimeMessageEventArgs> Message;

		public event EventHandler Connected;

		public async System.Threading.Tasks.Task SubscribeAsync(string channel)
		{
			await Reconnect();

			var sub = await _pusher.SubscribeToChannelAsync(channel);

			sub.EventEmitted += new EventEmitter.EventEmittedHandler(OnEventEmitted);
		}

		public async System.Threading.Tasks.Task Reconnect()
		{
			if (_pusher == null)
			{
				var options = new Pusher.Options()
				{
					Scheme = WebServiceScheme.Secure
				};

				_pusher = new Pusher.Pusher(_connectionFactory, _appKey, options);

				// Attached before ConnectAsync so the first connection-established event is not
				// missed.
				_pusher.GetEventSubscription<ConnectionEstablishedEventArgs>().EventEmitted += this.OnConnected;

				await _pusher.ConnectAsync();
			}
			else
			{
				// Later calls reuse the existing client instead of building a new one.
				await _pusher.Reconnect();
			}
		}

		private void OnConnected(object sender, Event<ConnectionEstablishedEventArgs> e)
		{
			if (Connected != null)
			{
				Connected(this, EventArgs.Empty);
			}
		}

		private void OnEventEmitted(object sender, Pusher.Event e)
		{
			if (Message != null)
			{
				Message(this, new RealtimeMessageEventArgs(e.Data));
			}
		}  

	}
}
