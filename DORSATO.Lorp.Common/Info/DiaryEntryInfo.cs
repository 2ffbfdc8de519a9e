namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// A diary entry; LorpSerializerHelper saves and reads lists of them.
    /// </summary>
    public class DiaryEntryInfo
    {
    }
}
