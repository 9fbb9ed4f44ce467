using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// A chat item in the message list: items form a chain, each one places its successor
    /// directly below itself.
    /// </summary>
    public interface ConferenceDialogControlLocation
    {
        void RegisterForAChile(Control cc);

        void ReLocation();

        Control getItemChild();
    }

    /// <summary>
    /// A chat item whose fonts and sizes follow the chat zoom setting.
    /// </summary>
    public interface IControlScale
    {
        void ScaleControlSize(float scale);
    }

    /// <summary>
    /// The tabs of the conference list, numbered as ConferenceLeft.TabCtrlSelectedTab.
    /// </summary>
    public static class ConferenceListControl
    {
        public enum ConferenceTabCtrlType
        {
            CONFERENCE_TABCONTROL_ATTEND_SELECTED = ConferenceLeft.TabCtrlSelectedTab.TabPageGroup,
        }
    }

    /// <summary>
    /// Orders the conferences of the manage tab by name.
    /// </summary>
    public class ManageConfTreeViewNodeSorter : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text, System.StringComparison.CurrentCulture);
        }
    }

    /// <summary>
    /// Orders the picture-compare device tree as the record-check device tree: online devices
    /// first.
    /// </summary>
    class PicCompareTreeNodeSort : RecordCheckTreeNodeSort.DeviceRecordTreeNodeSort
    {
    }
}
