/*
 * Requests are dispatched by Accept to the matching visitor method, and raise Completed when
 * finished.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncRequest
    {
        event EventHandler Completed;
        void Accept(ISyncRequestVisitor visitor);
    }
}
