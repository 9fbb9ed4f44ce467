/*
 * Pairs a point awaiting coordinate conversion with the OperateAfterCoordConvert value to apply
 * once it is converted. It also holds the converted result, which stays MAPPoint(0m, 0m) until
 * ResultPoint is assigned.
 */
using System;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;

namespace SPRouteMapFacade
{
    public class CoordPointConvert
    {
        private MAPPoint _convertPoint;
        private MAPPoint _resultPoint;
        OperateAfterCoordConvert _operate;

        public CoordPointConvert(MAPPoint convertPoint, OperateAfterCoordConvert operate)
        {
            ConvertPoint = convertPoint;
            Operate = operate;
            ResultPoint = new MAPPoint(0m, 0m);
        }
        public MAPPoint ConvertPoint
        {
            get { return _convertPoint; }
            set { _convertPoint = value; }
        }

        public MAPPoint ResultPoint
        {
            get { return _resultPoint; }
            set { _resultPoint = value; }
        }

        public OperateAfterCoordConvert Operate
        {
            get { return _operate; }
            set { _operate = value; }
        }

        /// <summary>
        /// Two instances are equal when their source points are equal and their Operate values
        /// compare equal with ==. ResultPoint is ignored, so a request matches itself both before
        /// and after conversion.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoordPointConvert coordPoint = obj as CoordPointConvert;
            return (coordPoint._convertPoint.Equals(_convertPoint) && coordPoint._operate == _operate);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
