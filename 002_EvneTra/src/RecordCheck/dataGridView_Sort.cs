/*
 * Sorts LocalFileRecord rows by the column index given at construction. `order` multiplies most
 * results, so 1 gives ascending and -1 gives descending order. Columns 2, 4, 5, 6 and 7 compare
 * record fields, column 8 hands off to CompareHandle, and any other index treats all rows as
 * equal.
 */
using System.Collections;

namespace EvneTra.RecordCheck
{
    class dataGridView_Sort : IComparer
    {
        public int which_column;
        public int order = 1;
        public LocalFileRecordCompare CompareHandle;

        public dataGridView_Sort(int order ,int which_column)
        {
            this.order = order;
            this.which_column = which_column;
        }
        
        public int Compare(object x, object y)
        {
            // The casts throw if the sorted items are not LocalFileRecord.
            RecordCheckControl.LocalFileRecord recordX = (RecordCheckControl.LocalFileRecord)x;
            RecordCheckControl.LocalFileRecord recordY = (RecordCheckControl.LocalFileRecord)y;

            if (2 == which_column)
            {
                return order * recordX.filePath.CompareTo(recordY.filePath); 
            }

            if (4 == which_column)
            {
                return order * recordX.beginTime.CompareTo(recordY.beginTime);
            }

            if (5 == which_column)
            {
                return order * recordX.endTime.CompareTo(recordY.endTime);
            }

            if (6 == which_column)
            {
                // Compares the string names of the enum values, so rows sort by the text of the
                // names, not their numbers.
                return order * recordX.fileType.ToString().CompareTo(recordY.fileType.ToString());
            }

            if (8 == which_column)
            {
                // The handler's result is not multiplied by `order`, so the handler sets the
                // direction itself. With no handler, every row is equal.
                if (null != CompareHandle)
                {
                    return CompareHandle(recordX ,recordY);
                }
                return 0;
            }

            if (7 == which_column)
            {
                // Example: sizes 10 and 20 with order -1 give 10 < 20, so the method returns 1 and
                // the 20-byte file sorts first.
                if (recordX.FileSize > recordY.FileSize)
                {
                    return order;
                }
                else if(recordX.FileSize < recordY.FileSize)
                {
                    return -order;
                }
                return 0;
            }
 
            return 0;
        }
    }
}
