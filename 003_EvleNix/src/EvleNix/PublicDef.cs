using ImageGlass;

namespace EvleNix
{
    //录像项点击后
    public delegate void UcRecordItemClick(string fileFullName);
}
