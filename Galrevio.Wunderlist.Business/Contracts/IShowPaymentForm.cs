/*
 * Shows payment HTML content and reports navigation through an event.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IShowPaymentForm
    {
        event EventHandler<NavigatingEventArgs> Navigating;
        void NavigateToString(string content);
    }
}
