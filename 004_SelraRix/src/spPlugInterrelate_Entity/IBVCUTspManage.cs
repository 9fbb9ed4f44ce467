/*
 * Looks up Tsp entries by integer id or by IntPtr handle; each Get returns a bool and puts the
 * entry in an out parameter.
 */
using System;

namespace spPlugInterrelate_Entity
{
    public interface IBVCUTspManage : IBVCUBaseManage<IBVCUTsp>
    {
        bool Get(int tspId, out IBVCUTsp tsp);

        bool Contains(int tspID);

		bool Get(IntPtr tspHandle, out IBVCUTsp bvtuTsp);
    }
}
