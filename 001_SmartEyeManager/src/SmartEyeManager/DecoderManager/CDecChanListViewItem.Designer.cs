namespace SmartEyeManager.DecoderManager
{
    public class CDecChanListViewItem : System.Windows.Forms.ListViewItem
    {
        private int m_protoType;
        private object m_additionData;

        public CDecChanListViewItem()
        {
        }

        public int ProtoType
        {
            get { return m_protoType; }
            set { m_protoType = value; }
        }

        public object AdditionData
        {
            get { return m_additionData; }
            set { m_additionData = value; }
        }
    }
}
