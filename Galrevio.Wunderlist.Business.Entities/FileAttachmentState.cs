namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// The sync code and the entity name the same states differently: New is Initial, Dirty is
    /// RemoteOnlyNotUploaded and Clean is RemoteOnly, whose value 2 is the server's uploaded state.
    /// A file waiting for its upload is Pending and UploadRequired as well.
    /// </summary>
    public enum FileAttachmentState
    {
        Initial = 0,
        New = Initial,
        RemoteOnlyNotUploaded = 1,
        Dirty = RemoteOnlyNotUploaded,
        RemoteOnly = 2,
        Clean = RemoteOnly,
        WaitingForUpload,
        UploadRequired = WaitingForUpload,
        Pending = WaitingForUpload,
        Uploading,
        WaitingForDownload,
        Downloading,
        Downloaded,
    }
}
