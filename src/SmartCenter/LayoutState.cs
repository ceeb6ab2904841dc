/*
 * Layout states from Idle to Large, stored as unsigned integers.
 */
namespace SmartCenter
{
    public enum LayoutState : uint
    {
        Idle = 0,
        Minimum = 1,
        Small = 2,
        Medium = 3,
        Large = 4
    }
}
