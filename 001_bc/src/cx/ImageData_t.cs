/*
 * Holds one photo linked to a waypoint: the display group id, photo path, waypoint name and URL
 * are set only by the constructor and exposed through read-only properties.
 */
using System;

namespace cx
{
/// <summary>
/// Private helper class
/// </summary>
class ImageData_t
{
private string mPhotoPath;
private string mWaypointName;
private Guid mDisplayGroupId;
private string mUrl;

/// <summary>
/// No argument is checked; null strings are stored as given.
/// </summary>
public ImageData_t(Guid  aDisplayGroupId,
                   string aPhotoPath,
                   string aWaypointName,
                   string aUrl)
{
    mPhotoPath = aPhotoPath;
    mWaypointName = aWaypointName;
    mDisplayGroupId = aDisplayGroupId;
    mUrl = aUrl;
}

public string PhotoPath
{
    get { return mPhotoPath; }
}

public string WaypointName
{
    get { return mWaypointName; }
}

public Guid DisplayGroupId
{
    get { return mDisplayGroupId; }
}

public string Url
{
    get { return mUrl; }
}
}
}
