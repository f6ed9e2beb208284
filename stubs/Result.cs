// Stand-in for Ixvonix.Common.Result, the maker's call result (its library can't be had).
namespace Ixvonix.Common
{
    public class Result
    {
        public bool Status { get; set; }
        public string Text { get; set; }
        public object Data { get; set; }
    }
}
