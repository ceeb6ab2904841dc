/*
 * Defines two fractional thresholds, one for small and one for large.
 */
using System.Windows;

namespace SmartCenter
{
    class LayoutInfo
    {
        public const double maximumsmall = 0.18;
        public const double minimumlarge = 0.68295;
    }
}
