namespace BriveTec
{
    /// <summary>
    /// The direction of a customer count as the sensor data holds it: both ways (a one-way sensor), in or
    /// out.
    /// </summary>
    public enum directionType
    {
        INOUT = 0,
        IN = 1,
        OUT = 2
    }
}
