/*
 * A navigation action type whose only member is an empty constructor.
 */
namespace TaskUI.View
{
    public class AcceptAction_t : Common.View.NavigationAction_t
    {
        public AcceptAction_t()
        {
        }
    }
}
