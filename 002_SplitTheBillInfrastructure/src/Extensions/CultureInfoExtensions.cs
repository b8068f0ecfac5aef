/*
 * Tells whether a culture's two-letter ISO language code is Russian, ignoring case.
 */
using System.Globalization;

namespace SplitTheBill.Infrastructure.Extensions
{
    public static class CultureInfoExtensions
    {
        public static bool IsRussian( this CultureInfo info )
        {
            return info.TwoLetterISOLanguageName.ToUpper().Equals( "RU" );
        }
    }
}
