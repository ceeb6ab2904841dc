/*
 * Holds a fixed directory path and a chromeless name as constants.
 */
namespace SmartCenter
{
    class ApplicationInfo
    {
        public const string directory = @"Velvito-Calmelix\TouchSmart\SmartCenter 2.0";
        public const string chromeless = @"chromeless";
    }
}
