/*
 * Stores an exposure value as an integer and keeps a matching "1/N" display string, which ToString
 * returns in place of the type name.
 */
namespace SmartEyeManager.PUControlManager
{
    public class CustomExposureData
    {
        private int m_iData;
        private string m_sDataShow;


        public CustomExposureData() {
            m_iData = 0;
            m_sDataShow = "";
        }

        public CustomExposureData(int iData) {
            ExposureData = iData;
        }

        public int ExposureData {
            get { return m_iData; }
            set {
                m_iData = value;
                m_sDataShow = string.Format("1/{0}", m_iData);
            }
        }

        public override string ToString() {
            // The parameterless constructor leaves the string empty, so an unset object falls back
            // to the type name; setting ExposureData to 250 yields "1/250".
            if (m_sDataShow.Length > 0) {
                return m_sDataShow;
            }
            return base.ToString();
        }
    }
}
