/*
 * Nine directions numbered 0 to 8. eNone is 0, so default(PanDirection_t) is eNone.
 */
namespace bc
{
    enum PanDirection_t
    {
	    eNone = 0,
	    eUp,
	    eDown,
	    eLeft,
	    eRight,
	    eUpLeft,
	    eDownLeft,
	    eUpRight,
	    eDownRight
    };
}
