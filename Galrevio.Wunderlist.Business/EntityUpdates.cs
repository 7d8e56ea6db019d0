using System;
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// Publishes each updated entity to its subscribers; a batch is published one by one.
    /// </summary>
    public class EntityUpdates<T> : IUpdates<T>
    {
        private readonly ISubject<T> _subject = Subject.Synchronize(new Subject<T>());

        public void Update(T entity)
        {
            _subject.OnNext(entity);
        }

        public void Update(IEnumerable<T> entities)
        {
            foreach (T entity in entities)
            {
                _subject.OnNext(entity);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return _subject.Subscribe(observer);
        }
    }
}
