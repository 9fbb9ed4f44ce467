using System.Windows.Forms;

namespace QualeLin.Controls
{
    #region Treeview Node Clases
    /// <summary>
    /// The types of line that a node can be linked by
    /// </summary>
    internal enum NodeLineType
    {
        /// <summary>
        /// The node will not have any lines
        /// </summary>
        None,
        /// <summary>
        /// The node will have a complete straight line down its left
        /// </summary>
        Straight,
        /// <summary>
        /// The node will have a line down it's left and tail off where it has children
        /// </summary>
        WithChildren
    }


    #endregion
}
