using DORSATO.Lorp.Common.Info;


namespace DORSATO.Lorp.Parser
{
    /// <summary>
    /// WoT Replay Parser, parses the replay file returning a semi raw information
    /// </summary>
    public abstract class WoTRawReplayParser
    {
        /// <summary>
        /// parses the replay file.
        /// </summary>
        public abstract RawReplayInfo ParseFileToSemiRawState(RawReplayInfo returnData, string rawData);
    }
}
