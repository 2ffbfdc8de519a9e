/*
 * Serializes a raw replay object to an XML file named after the replay file, placed in the saved
 * raw replay data folder.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Info;

namespace DORSATO.Lorp.Parser.Helpers
{/// <summary>
    /// Helper class for serializing raw replay data to XML files.
    /// </summary>
    [SuppressMessage("ReSharper", "ArrangeThisQualifier")]
    public class LorpSerializerHelper
    {
        public static void SaveRawReplay(RawReplayInfo rawReplay)
        {
            var serializer = new XmlSerializer(typeof(RawReplayInfo));
            var filename = rawReplay.ReplayFilename;
            // Keeps only the text after the last backslash, so "C:\r\a.wotreplay" becomes
            // "a.wotreplay"; with no backslash, -1 + 1 gives 0 and the whole name is kept.
            filename = filename.Substring(filename.LastIndexOf("\\") + 1);

            // The folder comes first, giving "<folder>\Raw a.wotreplay.xml".
            filename = string.Format("{1}\\Raw {0}.xml", filename, LorpFolderNFileNames.SavedRawReplayDataFolder);

            // An existing file at this path is overwritten.
            using (TextWriter textWriter = new StreamWriter(filename))
            {
                serializer.Serialize(textWriter, rawReplay);

                textWriter.Close();
            }
        }
    }
}
