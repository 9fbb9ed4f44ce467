/*
 * Base user control for device configuration pages: a title bar with an Apply button above a
 * two-column grid that lists every editable field of a configuration structure or an array of
 * structures. A derived page calls clearStruct and requests the configuration, then calls
 * showStruct when the matching reply arrives. showStruct walks the fields by reflection and builds
 * a getter and setter for each editable leaf, chained back to the stored value. On Apply,
 * readStruct parses each grid row back through those setters, and applyStruct marshals the result
 * into unmanaged memory and hands the pointer to the page's SDK call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备配置页的共用部分：标题、应用按钮，以及按字段列出一个配置结构（可编辑数值和文字）的表格。
    /// 各配置页取得配置后调用showStruct，应用时用readStruct取回修改后的结构。
    /// </summary>
    public class PuConfStructPage : UserControl
    {
        /// <summary>
        /// 表格的一行：字段路径、字段类型和读写方法。
        /// </summary>
        private class FieldRow
        {
            public Type type;
            /// <summary>
            /// get and set reach the leaf through each of its owners up to the stored root, so
            /// writes into boxed structs are carried back up.
            /// </summary>
            public Func<object> get;
            public Action<object> set;
        }

        /// <summary>
        /// 数组最多列出的元素个数。
        /// </summary>
        private const int MAX_ARRAY_ROWS = 64;

        protected ManagerGlobalParam m_globalParam;
        protected CuSession.Pu m_pu;
        private int m_deviceIndex;
        /// <summary>
        /// The whole structure or array being edited, held as an object; setters write modified
        /// boxed copies back into it.
        /// </summary>
        private object m_value;
        /// <summary>
        /// One entry per grid row, in the same order, so grid row i maps to m_rows[i].
        /// </summary>
        private List<FieldRow> m_rows = new List<FieldRow>();

        protected Panel panelTop;
        protected Label labelTitle;
        protected Button buttonApply;
        protected DataGridView dataGridViewFields;

        public PuConfStructPage()
        {
            InitializeComponent();
        }

        public PuConfStructPage(ManagerGlobalParam globalParam, string title)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            labelTitle.Text = title;
            // The page stays disabled until a configuration has been shown.
            Enabled = false;
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.labelTitle = new Label();
            this.buttonApply = new Button();
            this.dataGridViewFields = new DataGridView();
            this.SuspendLayout();
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new Point(8, 10);
            this.labelTitle.Name = "labelTitle";
            this.buttonApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonApply.Location = new Point(505, 5);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "应用";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // the panel's own width first, so that the button anchored to its right keeps its place
            this.panelTop.Size = new Size(580, 34);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Controls.Add(this.buttonApply);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 34;
            this.panelTop.Name = "panelTop";
            this.dataGridViewFields.AllowUserToAddRows = false;
            this.dataGridViewFields.AllowUserToDeleteRows = false;
            this.dataGridViewFields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFields.Columns.Add("columnField", "参数");
            this.dataGridViewFields.Columns.Add("columnValue", "值");
            this.dataGridViewFields.Columns[0].ReadOnly = true;
            this.dataGridViewFields.Dock = DockStyle.Fill;
            this.dataGridViewFields.Name = "dataGridViewFields";
            this.dataGridViewFields.RowHeadersVisible = false;
            this.Controls.Add(this.dataGridViewFields);
            this.Controls.Add(this.panelTop);
            this.Size = new Size(580, 420);
            this.Load += new EventHandler(this.PuConfStructPage_Load);
            this.ResumeLayout(false);
        }

        public void setPu(CuSession.Pu pu)
        {
            m_pu = pu;
        }

        public int DeviceIndex
        {
            get { return m_deviceIndex; }
            set { m_deviceIndex = value; }
        }

        /// <summary>
        /// 结果是当前设备（和设备序号，device小于0时不比较）的才显示。
        /// </summary>
        protected bool isCurrent(CuSession.Pu pu, int device)
        {
            // Device ids compare case-insensitively; a device of -1 accepts any device index.
            return m_pu != null && pu != null && m_pu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)
                && (device < 0 || device == m_deviceIndex);
        }

        /// <summary>
        /// 清空表格并禁用页面，等待设备返回配置。
        /// </summary>
        protected void clearStruct()
        {
            m_value = null;
            m_rows.Clear();
            dataGridViewFields.Rows.Clear();
            Enabled = false;
        }

        /// <summary>
        /// 按字段列出配置结构（或结构数组）并启用页面。
        /// </summary>
        protected void showStruct(object value)
        {
            m_value = value;
            m_rows.Clear();
            dataGridViewFields.Rows.Clear();
            // The root accessors read and replace m_value, so a changed boxed struct is stored
            // back.
            Func<object> get = () => m_value;
            Action<object> set = v => m_value = v;
            Array array = value as Array;
            if (array != null)
            {
                // An array root has no field name, so its rows are labelled [0], [1] and so on.
                addArrayRows("", array.GetType().GetElementType(), get);
            }
            else
            {
                addFieldRows("", value.GetType(), get, set);
            }
            Enabled = true;
        }

        /// <summary>
        /// 取回修改后的结构；某个值不合法时提示并返回null。
        /// </summary>
        protected object readStruct()
        {
            if (m_value == null)
            {
                return null;
            }
            for (int i = 0; i < m_rows.Count; i++)
            {
                // Cell 1 holds the value text, and a null cell becomes an empty string.
                string text = Convert.ToString(dataGridViewFields.Rows[i].Cells[1].Value);
                object parsed;
                try
                {
                    Type type = m_rows[i].type;
                    // Enums parse by name or number, and other types go through ChangeType; for
                    // example, "12" becomes 12 for an int field, while "abc" throws.
                    parsed = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
                }
                catch (Exception)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "参数错误") + ": "
                        + dataGridViewFields.Rows[i].Cells[0].Value, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    // Parsing stops at the first bad value, and rows before it have already been
                    // written into m_value.
                    return null;
                }
                m_rows[i].set(parsed);
            }
            return m_value;
        }

        /// <summary>
        /// 把结构复制到非托管内存后调用set；调用失败时释放内存并提示。
        /// </summary>
        protected bool applyStruct(object value, Func<IntPtr, int> set)
        {
            if (value == null || m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            // The buffer is sized from the marshalled layout of the boxed value.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(value));
            Marshal.StructureToPtr(value, ptr, false);
            // set receives the unmanaged copy and returns the SDK result code.
            if (!BVSDKAdapter.SUCCEEDED(set(ptr)))
            {
                Marshal.FreeHGlobal(ptr);
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(labelTitle.Text + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "配置失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 应用按钮；没有可改参数的页面不重写。
        /// </summary>
        protected virtual void apply()
        {
        }

        private void addFieldRows(string prefix, Type type, Func<object> get, Action<object> set)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                FieldInfo f = field;
                // Reading a field fetches its owner again each time, so it sees earlier writes.
                Func<object> fget = () => f.GetValue(get());
                // Value-type owners come back as boxed copies, so after the field is set the owner
                // is passed to its own setter to carry the change up to m_value. For example, for
                // a.b, b is set on a boxed copy of a, and that copy is then written into the root.
                Action<object> fset = v => { object owner = get(); f.SetValue(owner, v); set(owner); };
                addValueRows(prefix + f.Name, f.FieldType, fget, fset);
            }
        }

        private void addArrayRows(string prefix, Type elementType, Func<object> getArray)
        {
            Array array = (Array)getArray();
            if (array == null)
            {
                return;
            }
            // At most MAX_ARRAY_ROWS elements get rows; elements past 64 are neither shown nor
            // written back.
            for (int i = 0; i < array.Length && i < MAX_ARRAY_ROWS; i++)
            {
                int index = i;
                // Each element is read and written through the array fetched again from its owner,
                // and SetValue changes that array object in place.
                addValueRows(prefix + "[" + index + "]", elementType,
                    () => ((Array)getArray()).GetValue(index),
                    v => ((Array)getArray()).SetValue(v, index));
            }
        }

        private void addValueRows(string name, Type type, Func<object> get, Action<object> set)
        {
            // Pointer fields get no row.
            if (type == typeof(IntPtr))
            {
                return;
            }
            // Primitives, enums, strings and decimals become editable rows, while arrays and
            // nested structs recurse; other reference types are skipped.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                m_rows.Add(new FieldRow { type = type, get = get, set = set });
                dataGridViewFields.Rows.Add(name, Convert.ToString(get()));
            }
            else if (type.IsArray)
            {
                addArrayRows(name, type.GetElementType(), get);
            }
            else if (type.IsValueType)
            {
                // A dot joins nested names, giving row labels such as outer.inner.
                addFieldRows(name + ".", type, get, set);
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            apply();
        }

        private void PuConfStructPage_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
