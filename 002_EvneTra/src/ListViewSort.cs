/*
 * An IComparer whose Compare returns zero, ranking every pair of objects equal.
 */
using System;
using System.Collections;


namespace EvneTra
{
    class ListViewSort : IComparer
    {
        public int Compare(Object x, Object y)
        {
            return 0;
        }
    }
}
