/*
 * Enumerates the kinds of task a user can pick and the kinds of activity profile; some members are
 * range markers that share a value with a real member.
 */
namespace TaskUI.Model {
    
    public enum TaskType_t {
        eTripPlanner            = 0,
        eDownloadBirdsEye       = 1,
        eCreateAdventure        = 2,
        eFindAdventure          = 3,
        eGeoTagPhotos           = 4,
        eCustomizeActivityProfiles = 5,
        eDeviceManagement       = 6,
        eViewTutorialVids       = 7,
        /// <summary>
        /// Shares the value 7 with eViewTutorialVids, so the real tasks run from 0 to 7 and
        /// eUnknownTask (8) lies just past them.
        /// </summary>
        eLastTaskIndex          = 7,
        eUnknownTask            = 8,
    }

    public enum ActivityProfileType_t {
        eProfileUndefined       = 0,
        /// <summary>
        /// eProfileBegin and eProfileEnd alias Automotive (1) and Mixed (15).
        /// </summary>
        eProfileBegin           = 1,
        eProfileAutomotive      = 1,
        eProfileMotorcycling    = 2,
        eProfileWalking         = 3,
        eProfileBicycling       = 4,
        eProfileTrucking        = 5,
        eProfileDirect          = 6,
        eProfileHiking          = 7,
        eProfileMountaineering  = 8,
        eProfileTourCycling     = 9,
        eProfileMountainBiking  = 10,
        eProfileAtv             = 11,
        eProfileDirtBike        = 12,
        eProfileRV              = 13,
        eProfileOffRoad         = 14,
        eProfileEnd             = 15,
        eProfileMixed           = 15,
    }
}
