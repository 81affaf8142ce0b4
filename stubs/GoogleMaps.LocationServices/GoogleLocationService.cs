// Stand-in for GoogleMaps.LocationServices: the geocoding service cannot be reached, so no address is found and
// the store is saved without coordinates, as the program does when the service has no answer.
namespace GoogleMaps.LocationServices
{
    public class MapPoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class GoogleLocationService
    {
        /// <summary>
        /// The point of the address, or null when it is not found (always, here).
        /// </summary>
        public MapPoint GetLatLongFromAddress(string address)
        {
            return null;
        }
    }
}
