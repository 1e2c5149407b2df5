using System;

namespace Sumo
{
    public static class EnumHelper
    {
        /// <summary>
        /// Reads a member of T from its name or its number.
        /// </summary>
        public static T Parse<T>(string value)
        {
            return (T) Enum.Parse(typeof(T), value);
        }
    }
}
