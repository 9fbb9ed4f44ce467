namespace EvneTra.RecordCheck
{
    /// <summary>
    /// The custom order of two record rows that dataGridView_Sort hands on for the download column.
    /// </summary>
    public delegate int LocalFileRecordCompare(RecordCheckControl.LocalFileRecord x, RecordCheckControl.LocalFileRecord y);
}
