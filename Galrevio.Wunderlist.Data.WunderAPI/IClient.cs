/*
 * Aggregate API client that combines every resource interface with observable rate-limit and
 * client-status streams and the server address.
 */
using System;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IClient : IUsers, ILists, ITasks, ISubtasks, IShares, ISettings, IServices, ISessions, IDevices, IMemberships, IBatch
    {
        IObservable<RateLimit> RateLimits { get; }
        IObservable<string> ClientStatus { get; }
        string Server { get; }
    }
}
