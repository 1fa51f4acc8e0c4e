// Stand-in for the Utage novel engine's clickable text area: carries the argument of the clicked link.
namespace Utage
{
    public class UguiNovelTextHitArea
    {
        public string Arg;
    }
}
