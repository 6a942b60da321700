// Stand-in for the GallaTor framework: culture-invariant formatting.
using System.Globalization;

namespace GallaTor.Extensions;

public static class StringExtensions
{
    public static string ToFormatInvariant(this string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

    public static string ToNumberInvariantString(this int value) => value.ToString(CultureInfo.InvariantCulture);
}
