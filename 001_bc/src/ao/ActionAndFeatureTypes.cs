/*
 * Integer-backed enums with fixed values for edit action kinds and feature kinds; eUnknown is the
 * last action.
 */
namespace ao {
     enum ActionType_t: int {
        eCreate = 0,
        eInsert = 1,
        eMovePoint = 2,
        eErase = 3,
        eDivide = 4,
        eUnknown = 5
    };
     enum FeatureType_t: int {
        eWaypoint = 0,
         eRoute = 1,
        eMarineRoute = 2,
        eTrack = 3,
         eMapPoint = 4,
         eMapLine = 5,
        eMapArea = 6,
        eBirdsEyeImagery = 7
    };
}
