// Stand-in for the program's hidden-string table, which is not part of this code: kq(id) gives
// the id's own decimal text, so each string stays distinct and stable. It decodes nothing.
using System.Globalization;

namespace Sumo
{
    public static class ResourceLookup
    {
        public static string kq(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
