using System.Xml.Serialization;
using DORSATO.Lorp.Common.Info;

namespace DORSATO.Lorp.Parser
{
    /// <summary>
    /// WoT Replay Parser, parses the replay file returning information
    /// </summary>
    public abstract class WoTReplayParser : WoTRawReplayParser
    {

        /// <summary>
        /// Parses the file.
        /// </summary>
        /// <param name="rawReplayInfo">The raw replay information.</param>
        /// <returns></returns>
        public abstract ReplayInfo ParseFile(RawReplayInfo rawReplayInfo);
    }
}
