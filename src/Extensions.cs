/*
 * Extension that converts a float angle from radians to degrees, e.g. π/2 gives 90.
 */
using System;

namespace OgreXMLToSk2
{
    public static class Extensions
    {
        public static float Rad2Deg(this float angle)
        {
            return angle * (180 / (float)Math.PI);
        }
    }
}
