/*
 * Treats a double as zero when its magnitude is below 1e-7.
 */
using System;

namespace SplitTheBill.Infrastructure.Extensions
{
   public static class DoubleExtensions
   {
      public static bool IsZero( this double value )
      {
         // For example, 5e-8 and -5e-8 count as zero, while 1e-7 does not.
         return Math.Abs( value ) < 0.000_000_1;
      }
   }
}
