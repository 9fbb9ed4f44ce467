/*
 * Holds one drag sample decoded from a native map event: the map point under the cursor and
 * whether this sample ends the drag.
 */
namespace SPRouteMapFacade.SPRouteMap.SPMapEvent
{
    public class MAPDrag
    {
        private bool _isEndDrag;
        private MAPPoint _currentPoint;

        public MAPDrag(bool isEndDrag, MAPPoint currentPoint)
        {
            this._isEndDrag = isEndDrag;
            this._currentPoint = currentPoint;
        }

        public bool IsEndDrag
        {
            get { return _isEndDrag; }
        }

        public MAPPoint CurrentPoint
        {
            get { return _currentPoint; }
        }
    }
}
