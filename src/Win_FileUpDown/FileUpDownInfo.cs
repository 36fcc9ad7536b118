namespace CysaRex.Win_FileUpDown
{
    /// <summary>
    /// What a FileUpDownForm does with its files: download them (to the download folder, under a
    /// chosen name, into a chosen folder, or to open them) or upload a post's attachments.
    /// </summary>
    public enum FileUpDownInfo
    {
        Save,
        Open,
        NameSave,
        PathSave,
        UploadPost
    }
}
