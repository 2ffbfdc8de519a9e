/*
 * Creates the application's local data folders and cleans text for use as a file name, handing
 * both jobs to shared constants and helpers.
 */
using System.IO;
using DORSATO.Lorp.Parser;
using DORSATO.Lorp.Common;
using Const = DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Helpers;

namespace DORSATO.Lorp.UI
{
    public class LorpFileHelper
    {
        public static void SetUpLocalFolders()
        {
            // Each folder is created only when it is missing, so repeated calls leave existing
            // folders and their files alone.
            DirectoryInfo savedata = new DirectoryInfo(Const.LorpFolderNFileNames.SavedUserDataFolder);
            if (!savedata.Exists)
                savedata.Create();

            savedata = new DirectoryInfo(Const.LorpFolderNFileNames.SavedRawReplayDataFolder);
            if (!savedata.Exists)
                savedata.Create();
        }

        public static string SafeFileName(string text)
        {
            return RandomHelpers.RemoveUnsafeCharacters(text);
        }
    }
}
