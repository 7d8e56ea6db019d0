/*
 * An event argument type that carries no data beyond EventArgs.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public class NavigatingEventArgs : EventArgs
    {
    }
}
