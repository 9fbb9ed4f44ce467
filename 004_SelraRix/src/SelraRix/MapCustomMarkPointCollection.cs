using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelraRix
{
    /// <summary>
    /// Where a map object is drawn: its handle on one of the maps (map review or record play).
    /// </summary>
    public class MapObjectMatchData
    {
        [XmlIgnore]
        public IntPtr hand = IntPtr.Zero;

        public MapObjectParent Parent = MapObjectParent.Point_Parent_Map_Review;
    }

    /// <summary>
    /// The user's own map marks, kept in an XML file (GlobalLocalData.MapCustomMarkFileLocation); a
    /// mark drawn on several maps has one entry in RefList per map.
    /// </summary>
    public class MapCustomMarkPointCollection
    {
        private string m_path;
        private List<CustomMapMarkPoint> mPointList;

        public MapCustomMarkPointCollection(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// Read from the file on first use.
        /// </summary>
        public List<CustomMapMarkPoint> PointList
        {
            get
            {
                if (mPointList == null)
                {
                    mPointList = new List<CustomMapMarkPoint>();
                    if (m_path != null && System.IO.File.Exists(m_path))
                    {
                        LoadMapCustomMark(m_path);
                    }
                }
                return mPointList;
            }
        }

        /// <summary>
        /// A new mark is added; a mark already known gets the new map reference, or its values when
        /// the reference is there already.
        /// </summary>
        public void AddMark(CustomMapMarkPoint mark)
        {
            CustomMapMarkPoint temp = GetMark(mark.Id);
            if (temp == null)
            {
                CustomMapMarkPoint mark2 = new CustomMapMarkPoint();
                mark2.RefList.Add(mark.Info);
                mark2.Id = mark.Id;
                mark2.Name = mark.Name;
                mark2.Ico = mark.Ico;
                mark2.Pos = mark.Pos;
                mark2.IsDragAble = mark.IsDragAble;
                PointList.Add(mark2);
                return;
            }
            foreach (MapObjectMatchData item in temp.RefList)
            {
                if (item.hand == mark.Info.hand && item.Parent == mark.Info.Parent)
                {
                    UpdateMark(mark);
                    return;
                }
            }
            temp.RefList.Add(mark.Info);
        }

        public void UpdateMark(CustomMapMarkPoint mark)
        {
            CustomMapMarkPoint temp = GetMark(mark.Id);
            if (temp == null)
            {
                return;
            }
            temp.Name = mark.Name;
            temp.Ico = mark.Ico;
            temp.Pos = mark.Pos;
            temp.IsDragAble = mark.IsDragAble;
        }

        public void DelMark(CustomMapMarkPoint mark)
        {
            for (int i = 0; i < PointList.Count; i++)
            {
                if (PointList[i].Id == mark.Id)
                {
                    PointList.RemoveAt(i);
                    return;
                }
            }
        }

        public CustomMapMarkPoint GetMark(string id)
        {
            foreach (CustomMapMarkPoint item in PointList)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The mark drawn with this handle on any map.
        /// </summary>
        public CustomMapMarkPoint GetMark(IntPtr handle)
        {
            foreach (CustomMapMarkPoint item in PointList)
            {
                foreach (MapObjectMatchData point in item.RefList)
                {
                    if (point.hand == handle)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the marks of the file whose ids are new; -1 when the file cannot be read.
        /// </summary>
        public int LoadMapCustomMark(string path)
        {
            List<CustomMapMarkPoint> list;
            try
            {
                string text = System.IO.File.ReadAllText(path, System.Text.Encoding.UTF8);
                list = XmlUtil.Deserialize(typeof(List<CustomMapMarkPoint>), text) as List<CustomMapMarkPoint>;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("加载自定义点信息失败:" + ex.Message);
                return -1;
            }
            int count = 0;
            if (list != null)
            {
                foreach (CustomMapMarkPoint item in list)
                {
                    if (GetMark(item.Id) == null)
                    {
                        PointList.Add(item);
                        count++;
                    }
                }
            }
            return count;
        }

        public void SaveMapCustomMark(string path)
        {
            try
            {
                string text = XmlUtil.Serializer(typeof(List<CustomMapMarkPoint>), PointList);
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                System.IO.Directory.CreateDirectory(fi.DirectoryName);
                System.IO.File.WriteAllText(path, text, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("保存自定义点信息失败:" + ex.Message);
            }
        }
    }
}
