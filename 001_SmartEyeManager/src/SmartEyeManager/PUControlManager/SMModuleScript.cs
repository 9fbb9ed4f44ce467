/*
 * Declares a handler type that takes a sender and integer X and Y coordinates.
 */
namespace SmartEyeManager.PUControlManager
{
    public delegate void EventcurPoint(object sender, int curX, int curY);
}
