/*
 * Names the requests subdirectory and the XML file extension.
 */
namespace SmartCenter
{
    class RequestInfo
    {
        public const string subdirectory = @"Requests";
        public const string extension = @".xml";
    }
}
