// Stand-in for the host platform's context: only what the library and the stand-in server read.
namespace Kingdee.BOS
{
    public class Context
    {
        public long UserId { get; set; }
    }
}
