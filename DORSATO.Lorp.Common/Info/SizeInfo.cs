namespace DORSATO.Lorp.Common.Info
{
    /// <summary>
    /// What SizeDialog returns.
    /// </summary>
    public class SizeInfo
    {
    }
}
