/*
 * Treats a null or whitespace-only string, or a decimal of exactly zero, as empty.
 */
namespace Dot.StreamObject
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return cValue == null || cValue.Trim() == "";
        }

        public static bool IsNullOrEmpty(decimal nValue)
        {
            return nValue == 0;
        }
    }
}
