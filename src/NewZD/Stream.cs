namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    /// <summary>
    /// 车流
    /// </summary>
    public class Stream
    {
    }
}
