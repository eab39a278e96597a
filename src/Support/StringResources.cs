using System.Globalization;

namespace Support
{
    /// <summary>
    /// The program's hidden strings, by id. They are not decoded here: Get returns the id itself
    /// as text, so every message shows as its number.
    /// </summary>
    internal static class StringResources
    {
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
