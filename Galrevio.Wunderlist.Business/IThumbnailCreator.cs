/*
 * Produces an attachment's thumbnail as an observable of bytes.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    public interface IThumbnailCreator
    {
        IObservable<byte[]> CreateThumbnail(FileAttachment file);
    }
}
