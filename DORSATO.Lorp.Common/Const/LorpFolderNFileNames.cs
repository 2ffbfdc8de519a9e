namespace DORSATO.Lorp.Common.Const
{
    /// <summary>
    /// Folders and files that Lorp reads and writes, relative to its working folder.
    /// </summary>
    public static class LorpFolderNFileNames
    {
        public static string SavedUserDataFolder = "SavedUserData";
        public static string SavedRawReplayDataFolder = "SavedRawReplayData";
        public static string LorpUserSettingsFullFilename = "Lorp.txt";
        public static string AllReplaysAutoCollection = "All Replays";
        public static string AllRecentReplaysAutoCollection = "All Recent Replays";
    }
}
