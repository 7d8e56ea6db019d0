namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // FileEvent base class
    public class FileEvent
    {
        public FileEvent(FileAttachment file)
        {
            File = file;
        }

        /// <summary>
        /// Unlike the comment, reminder and task notifications, File is publicly settable. Changing
        /// it after publishing alters what ForFile matches.
        /// </summary>
        public FileAttachment File { get; set; }
    }

    // FileCreated - base FileEvent class
    public class FileCreated : FileEvent
    {
        public FileCreated(FileAttachment file)
            : base(file)
        { }
    }

    // FileStateChanged - base FileEvent class
    public class FileStateChanged : FileEvent
    {
        public FileStateChanged(FileAttachment file)
            : base(file)
        { }
    }

    // FileDeleted - base FileEvent class
    public class FileDeleted : FileEvent
    {
        public FileDeleted(FileAttachment file)
            : base(file)
        { }
    }

    // FilePreviewAdded - base FileEvent class
    public class FilePreviewAdded : FileEvent
    {
        public FilePreviewAdded(FileAttachment file)
            : base(file)
        { }
    }
}
