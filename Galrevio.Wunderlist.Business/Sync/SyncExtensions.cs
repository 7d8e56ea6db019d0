/*
 * Task continuation helpers that log faults or route business exceptions to a handler. LogErrors
 * attaches a logging continuation but returns the original task, so its fault stays visible.
 * ContinueWithAndLogErrors instead returns the continuation, which logs and skips the action on
 * fault. HandleBusinessException handles only BusinessException instances.
 */
using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Sync
{
    public static class SyncExtensions
    {
        /// <summary>
        /// Mutable static shared by every ContinueWithAndLogErrors call; it holds the enum default,
        /// None, unless assigned.
        /// </summary>
        public static TaskContinuationOptions TaskContinuationOptions;

        public static Task ContinueWithAndLogErrors<TResult>(this Task<TResult> task, Action<Task<TResult>> continuationAction)
        {
            // Only faulted antecedents are logged and skipped; a canceled task still reaches
            // continuationAction.
            return task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    LogAggregateException(t.Exception);
                    return;
                }

                continuationAction(t);
            }, TaskContinuationOptions);
        }

        public static Task LogErrors(this Task task)
        {
            task.ContinueWith(t => LogAggregateException(t.Exception),
                TaskContinuationOptions.OnlyOnFaulted);

            return task;
        }

        public static Task<TResult> LogErrors<TResult>(this Task<TResult> task)
        {
            task.ContinueWith(t => LogAggregateException(t.Exception),
                TaskContinuationOptions.OnlyOnFaulted);

            return task;
        }

        public static void LogAggregateException(AggregateException exception)
        {
            // Flatten unwraps nested aggregates, and returning true for each inner exception stops
            // Handle from rethrowing.
            exception.Flatten().Handle(ex =>
            {
                Log.Error(ex);

                return true;
            });
        }

        public static Task LogBusinessException(this Task task)
        {
            return task.HandleBusinessException(Log.Error);
        }

        public static Task HandleBusinessException(this Task task, Action<BusinessException> handler)
        {
            return task.ContinueWith(t => DoHandleBusinessException(t, handler));
        }

        private static void DoHandleBusinessException(Task t, Action<BusinessException> handler)
        {
            // Successful and canceled tasks pass through without calling the handler.
            if (!t.IsFaulted || t.Exception == null)
            {
                return;
            }

            // Exceptions that are not BusinessException make Handle throw a new
            // AggregateException, which faults the continuation returned by
            // HandleBusinessException.
            t.Exception.Flatten().Handle(ex =>
            {
                if (ex is BusinessException)
                {
                    handler((BusinessException)ex);

                    return true;
                }

                return false;
            });
        }
    }
}
