namespace CysaRex.Win_Chat
{
    /// <summary>
    /// What a chat file download is for: open it when done, save it to the download folder, or
    /// save it where the user chose.
    /// </summary>
    public enum FileDownInfo
    {
        Open,
        Save,
        PathSave,
    }
}
