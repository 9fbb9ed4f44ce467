/*
 * A read-only page that shows a device's recording status. The constructor hides the apply button,
 * makes the field grid read-only and places the page, filling it, inside its own TabPage. Callers
 * add that TabPage to a TabControl or remove it. When status arrives for the current device, only
 * its first entry is shown.
 */
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备录像状态（只读），作为设备信息页中的一个标签页。
    /// </summary>
    public class PuConf_RecordStatus : PuConfStructPage
    {
        public TabPage tabPageRecordStatus;

        public PuConf_RecordStatus(ManagerGlobalParam globalParam)
            : base(globalParam, "录像状态")
        {
            Name = "PuConf_RecordStatus";
            buttonApply.Visible = false;
            dataGridViewFields.ReadOnly = true;
            // The tab caption copies labelTitle's text, so it follows whatever title the base page
            // set up.
            tabPageRecordStatus = new TabPage(labelTitle.Text);
            tabPageRecordStatus.Name = "tabPageRecordStatus";
            Dock = DockStyle.Fill;
            tabPageRecordStatus.Controls.Add(this);
        }

        public void addTabPages_RecordStatus(TabControl tabControl)
        {
            // The Contains check stops the same TabPage being added twice when this is called more
            // than once.
            if (!tabControl.TabPages.Contains(tabPageRecordStatus))
            {
                tabControl.TabPages.Add(tabPageRecordStatus);
            }
        }

        public void clearTabPages_RecordStatus(TabControl tabControl)
        {
            tabControl.TabPages.Remove(tabPageRecordStatus);
        }

        public void onGetPuRecordStatusInfo(CuSession.Pu pu)
        {
            // The Count check guards the [0] index; an empty list leaves whatever the page already
            // shows.
            if (isCurrent(pu, -1) && pu.recordStatus.deviceInfo.Count > 0)
            {
                showStruct(pu.recordStatus.deviceInfo[0]);
            }
        }
    }
}
