/*
 * Records a copied item for later pasting as a kind of data plus a string identifier, both
 * publicly settable.
 */
namespace SmartEyeManager.PathManager
{
    public class PasteBoard
    {

        // 粘贴板数据类型，有region、path等
        public PasteBoardDataType DataType { get; set; }

        // 数据标识符
        public string DataID { get; set; }

        public PasteBoard(PasteBoardDataType dateType, string dataID)
        {
            DataType = dateType;
            DataID = dataID;
        }
    }
}
