/*
 * Touch states Up, Down and Move, stored as unsigned integers. Up is zero and so is the default.
 */
namespace SmartCenter
{
    public enum TouchState : uint
    {
        Up = 0,
        Down = 1,
        Move = 2
    }
}
