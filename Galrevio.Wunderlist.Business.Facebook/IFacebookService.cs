/*
 * Declares Facebook connect, friend-fetch and disconnect operations, plus a ConnectResponse
 * observable that subscribers can watch for connection responses.
 */
using System;
using System.Reactive.Linq;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Facebook
{
    public interface IFacebookService
    {
        IObservable<FacebookConnectResponse> ConnectResponse { get; }
        Uri LoginUrl { get; }
        bool? ProcessFacebookUrl(Uri navigatedUri);
        void Connect();
        void FetchFriends();
        void Disconnect();
    }
}
