using System;
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// A stream of changed entities; whoever changes one publishes it here.
    /// </summary>
    public interface IUpdates<T> : IObservable<T>
    {
        void Update(T entity);
        void Update(IEnumerable<T> entities);
    }
}
