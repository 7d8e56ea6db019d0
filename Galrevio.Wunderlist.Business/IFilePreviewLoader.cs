/*
 * Loads a file attachment's preview as an observable of Splat bitmaps.
 */
using System;
using Splat;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    public interface IFilePreviewLoader
    {
        IObservable<IBitmap> Load(FileAttachment file);
    }
}
