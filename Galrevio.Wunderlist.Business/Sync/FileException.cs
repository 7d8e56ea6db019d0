/*
 * Exceptions for a failed file operation on an attachment. The base keeps the attachment and
 * builds its message from the attachment's name and the inner exception's message. The three
 * subclasses add nothing but a type for store, upload and download failures, so a handler can
 * catch one kind or all of them.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// A failed file transfer or copy, with the attachment it concerns.
    /// </summary>
    public class FileException : Exception
    {
        /// <summary>
        /// Neither attachment nor innerException may be null, because both are read while the
        /// message is built.
        /// </summary>
        public FileException(FileAttachment attachment, Exception innerException)
            : base(string.Format("The file '{0}' failed: {1}", attachment.Name, innerException.Message), innerException)
        {
            Attachment = attachment;
        }

        public FileAttachment Attachment { get; private set; }
    }

    public class FileStoreException : FileException
    {
        public FileStoreException(FileAttachment attachment, Exception innerException) : base(attachment, innerException)
        {
        }
    }

    public class FileUploadException : FileException
    {
        public FileUploadException(FileAttachment attachment, Exception innerException) : base(attachment, innerException)
        {
        }
    }

    public class FileDownloadException : FileException
    {
        public FileDownloadException(FileAttachment attachment, Exception innerException) : base(attachment, innerException)
        {
        }
    }
}
