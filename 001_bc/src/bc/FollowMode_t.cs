/*
 * eFollowModeEnd aliases eFollowBaseStation, so both equal 3, the highest value here.
 */
namespace bc
{
    enum FollowMode_t
    {
	    eFollowNone = 0,
	    eFollowSelected,
	    eFollowBoth,
	    eFollowBaseStation,
	    eFollowModeEnd = eFollowBaseStation
	};
}
