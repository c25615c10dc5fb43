/*
 * Parses a string into the enum type T as an extension on any Enum value, and reports failure
 * through the return value instead of an exception.
 */
namespace DesignLabeling
{
    using System;

    public static class EnumUtility
    {
        public static bool TryParse<T>(this Enum theEnum, string value, out T result) where T : struct
        {
            // Defaults to a case-sensitive match.
            return TryParse<T>(theEnum, value, out result, false);
        }

        public static bool TryParse<T>(this Enum theEnum, string value, out T result, bool ignoreCase) where T : struct
        {
            result = default(T);
            try
            {
                result = (T)Enum.Parse(typeof(T), value, ignoreCase);
                return true;
            }
            catch
            {
                // Any exception from Enum.Parse, such as an unknown name, ends up here and leaves
                // result at default(T).
                return false;
            }
        }
    }
}
