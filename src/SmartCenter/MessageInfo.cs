/*
 * Names the messages subdirectory and the XML file extension.
 */
namespace SmartCenter
{
    class MessageInfo
    {
        public const string subdirectory = @"Messages";
        public const string extension = @".xml";
    }
}
