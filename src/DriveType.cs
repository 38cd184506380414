namespace Missions.Events
{
    /// <summary>
    /// The vehicle the player drives.
    /// </summary>
    public enum DriveType
    {
        car,
        plane
    }
}
