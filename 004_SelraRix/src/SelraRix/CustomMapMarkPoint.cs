/*
 * Models user-drawn map marks: named points with icons, lines made of raw coordinates, and lines
 * that link existing mark points. It keeps them in collections that load from and save to UTF-8
 * XML files through XmlUtil. Each collection fills its list lazily from its path the first time
 * LineList is read. A mark added once per map handle gains one RefList entry per (hand, Parent)
 * pair, so one logical line can be shown in several places. Point lines are saved as mark Ids and
 * turned back into point objects on load, which makes them depend on GlobalParam's point
 * collection.
 */
using System;
using System.Xml.Serialization;

using System.Collections.Generic;

namespace SelraRix
{
    /// <summary>
    /// A single mark point. Only Id, Name, Ico and Pos are written to XML; the other members are
    /// runtime state rebuilt after loading.
    /// </summary>
    public class CustomMapMarkPoint
    {
        #region Properties
        public string Id
        {
            get
            {
                return mId;
            }
            set
            {
                mId = value; 
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Bare file name of the icon, relative to MonitorMapDataLocation; this is the serialized
        /// form of the icon.
        /// </summary>
        public string Ico
        {
            get
            {
                return mIco;
            }
            set
            {
                mIco = value;
            }
        }

        /// <summary>
        /// Computed full icon path for display. Setting it can copy a file and rewrite Ico, so it
        /// is excluded from XML to keep Ico as the one stored value.
        /// </summary>
        [XmlIgnore]
        public string Icon
        {
            get
            {
                // Example: location "C:\data" and Ico "a.png" give "C:\data\a.png". When Ico is
                // empty the result ends in a backslash.
                string path = GlobalParam.GetInstance().localData.MonitorMapDataLocation;
                return string.Format("{0}\\{1}", path, Ico);
            }
            // Hands the value to CheckMoveIcon. A value that isn't an existing file path
            // containing a colon leaves Ico unchanged, so the getter keeps returning the old path.
            set
            {
                CheckMoveIcon(value, this);
            }
        }
        #endregion

        #region Fields
        [XmlIgnoreAttribute]
        public List<MapObjectMatchData> RefList = new List<MapObjectMatchData>();

        /// <summary>
        /// Ids of every CustomMapMarkPointLine this point belongs to. CustomMapMarkPointLine.Add
        /// and the point-line loader keep each Id here at most once.
        /// </summary>
        [XmlIgnoreAttribute]
        public List<string> AtLineList = new List<string>();

        [XmlIgnoreAttribute]
        public bool IsDragAble = false;

        /// <summary>
        /// Handle and parent of the map object this instance is drawn on. The collections copy it
        /// into a stored mark's RefList.
        /// </summary>
        [XmlIgnoreAttribute]
        public MapObjectMatchData Info = new MapObjectMatchData();

        public BVMapAdapter.BVMAP_Point Pos;

        [XmlIgnoreAttribute]
        private string mId = string.Empty;

        [XmlIgnoreAttribute]
        private string mName = string.Empty;

        [XmlIgnoreAttribute]
        private string mIco = string.Empty;
        #endregion

        #region Constructor
        public CustomMapMarkPoint()
        {

        }

        /// <summary>
        /// The icon is set through Icon, not Ico, so an absolute picture path is copied into the
        /// map data folder during construction.
        /// </summary>
        public CustomMapMarkPoint(IntPtr hand, MapObjectParent parent, string id, string name, BVMapAdapter.BVMAP_Point pos, string picture)
        {
            Info.hand = hand;
            Info.Parent = parent;
            Id = id;
            Name = name;
            Icon = picture;
            Pos = pos;
        }
        #endregion

        #region Override Method
        public override string  ToString()
        {
            return Name;
        }
        #endregion

        #region Static Method
        /// <summary>
        /// Copies an icon into the map data folder and stores only its file name on the mark. The
        /// colon test limits this to drive-qualified paths. A file with that name already in the
        /// folder is kept as it is, so two icons with the same name from different folders share
        /// the first one copied. Example: "D:\pics\a.png" is copied to "&lt;location&gt;\a.png" if
        /// that file is missing, and mark.Ico becomes "a.png".
        /// </summary>
        public static void CheckMoveIcon(string srcFileName, CustomMapMarkPoint mark)
        {
            if (srcFileName.Contains(":") && System.IO.File.Exists(srcFileName))
            {
                string path = GlobalParam.GetInstance().localData.MonitorMapDataLocation;                

                System.IO.FileInfo srcFile = new System.IO.FileInfo(srcFileName);
                string dstFileName = string.Format("{0}\\{1}", path, srcFile.Name);
                if (!System.IO.File.Exists(dstFileName))
                {
                    System.IO.File.Copy(srcFileName, dstFileName, true);
                }
                mark.Ico = srcFile.Name;
            }
        }
        #endregion

    }

    /// <summary>
    /// Shared data for both line kinds. Id, Name, Desc and Option are serialized; the reference,
    /// drag and edit fields are runtime only.
    /// </summary>
    public class CustomMapMarkLineBase
    {
        #region Properties
        public string Id
        {
            get
            {
                return mId;
            }
            set
            {
                mId = value;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public string Desc
        {
            get
            {
                return mDesc;
            }
            set
            {
                mDesc = value;
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// One entry per (hand, Parent) pair where this line is drawn. The collections' AddMark
        /// fills it, and GetMark(IntPtr) searches it.
        /// </summary>
        [XmlIgnoreAttribute]
        public List<MapObjectMatchData> RefList = new List<MapObjectMatchData>();

        [XmlIgnoreAttribute]
        public bool IsDragAble = false;

        [XmlIgnoreAttribute]
        public bool IsEditAble;

        [XmlIgnoreAttribute]
        public MapObjectMatchData Info = new MapObjectMatchData();

        public BVMapAdapter.BVMAP_LineOptions Option;

        [XmlIgnoreAttribute]
        private string mId = string.Empty;

        [XmlIgnoreAttribute]
        private string mName = string.Empty;

        [XmlIgnoreAttribute]
        private string mDesc = string.Empty;
        #endregion

        #region Constructor
        public CustomMapMarkLineBase()
        {

        }

        public CustomMapMarkLineBase(IntPtr hand, MapObjectParent parent, string id)
        {
            Info.hand = hand;
            Info.Parent = parent;
            Id = id;
        }
        #endregion
    }

    /// <summary>
    /// A line stored as literal coordinates. PointList is serialized with it, so it does not depend
    /// on any point collection.
    /// </summary>
    public class CustomMapMarkLine : CustomMapMarkLineBase
    {
        #region Fields
        public List<BVMapAdapter.BVMAP_Point> PointList = new List<BVMapAdapter.BVMAP_Point>();
        #endregion

        #region Constructor
        public CustomMapMarkLine()
        {

        }

        public CustomMapMarkLine(IntPtr hand, MapObjectParent parent, string id)
            : base(hand, parent, id)
        {

        }
        #endregion
    }

    public class CustomMapMarkPointLine : CustomMapMarkLineBase
    {
        #region Fields
        [XmlIgnoreAttribute]
        public List<CustomMapMarkPoint> PointList = new List<CustomMapMarkPoint>();

        public List<string> MarkIDList = new List<string>();
        #endregion

        #region Constructor
        public CustomMapMarkPointLine()
        {

        }

        public CustomMapMarkPointLine(IntPtr hand, MapObjectParent parent, string id)
            : base(hand, parent, id)
        {

        }
        #endregion

        #region Method
        /// <summary>
        /// The same point may be appended more than once; its AtLineList still gets this line's Id
        /// only once.
        /// </summary>
        public void Add(CustomMapMarkPoint markPoint)
        {
            if (!markPoint.AtLineList.Contains(Id))
            {
                markPoint.AtLineList.Add(Id);
            }
            PointList.Add(markPoint);
        }

        /// <summary>
        /// Removes only the last occurrence of the point and also drops this line's Id from the
        /// point's AtLineList. The point has to be in PointList here, because LastIndexOf returns
        /// -1 otherwise and RemoveAt throws on that.
        /// </summary>
        public void Remove(CustomMapMarkPoint markPoint)
        {
            markPoint.AtLineList.Remove(Id);
            int index = PointList.LastIndexOf(markPoint);
            PointList.RemoveAt(index);
        }

        /// <summary>
        /// Unlinks every point from this line by removing its Id from their AtLineList. The point
        /// objects and PointList itself are left alone. Called by the point-line collection's
        /// DelMark before removal.
        /// </summary>
        internal void Dispose()
        {
            foreach (var item in PointList)
            {
                item.AtLineList.Remove(Id);
            }
        }

        /// <summary>
        /// Rebuilds MarkIDList from PointList in the same order. It must run before serialization,
        /// or the saved Ids would be stale.
        /// </summary>
        public void ConvertMark2Id()
        {
            MarkIDList.Clear();
            for (int i = 0; i < PointList.Count; i++)
            {
                CustomMapMarkPoint temp = PointList[i] as CustomMapMarkPoint;
                MarkIDList.Add(temp.Id);
            }
        }

        /// <summary>
        /// Replaces PointList with the points that the global point collection returns for each
        /// stored Id. Ids for which GetMark returns null are skipped silently. Example: Ids
        /// ["a","b","c"] with "b" unknown give [A, C].
        /// </summary>
        public void ConvertId2Mark()
        {
            MapCustomMarkPointCollection markList = GlobalParam.GetInstance().localData.mapCustomMarkPoint;
            PointList.Clear();
            for (int i = 0; i < MarkIDList.Count; i++)
            {
                string markId = MarkIDList[i];
                CustomMapMarkPoint temp = markList.GetMark(markId);
                if (temp != null)
                {
                    PointList.Add(temp);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Persistent set of coordinate lines, each with a distinct Id. The path given to the
    /// constructor is read on first access to LineList.
    /// </summary>
    public class MapCustomMarkLineCollection
    {
        #region Properties
        public List<CustomMapMarkLine> LineList
        {
            get
            {
                // mLineList is assigned before loading because LoadMapCustomMark reaches LineList
                // again through GetMark. That nested read then finds a non-null list instead of
                // starting another load.
                if (mLineList == null)
                {
                    mLineList = new List<CustomMapMarkLine>();
                    if (m_path != null)
                    {
                        LoadMapCustomMark(m_path);
                    }
                }
                return mLineList;
            }
        }
        #endregion

        #region Fields
        private string m_path;
        private List<CustomMapMarkLine> mLineList;
        #endregion
        #region Constructor
        public MapCustomMarkLineCollection(string path)
        {
            m_path = path;
        }
        #endregion

        #region Method
        /// <summary>
        /// A new Id gets a fresh stored line carrying the caller's fields and Info as its first
        /// reference. PointList is shared by reference, not copied. For a known Id, a matching
        /// (hand, Parent) pair updates the line; any other pair is added as a further reference.
        /// </summary>
        public void AddMark(CustomMapMarkLine mark)
        {
            CustomMapMarkLine temp = GetMark(mark.Id);
            if (temp == null)
            {
                CustomMapMarkLine mark2 = new CustomMapMarkLine();
                mark2.RefList.Add(mark.Info);
                mark2.Id = mark.Id;
                mark2.IsDragAble = mark.IsDragAble;
                mark2.IsEditAble = mark.IsEditAble;
                mark2.Option = mark.Option;
                mark2.PointList = mark.PointList;
                mark2.Name = mark.Name;
                mark2.Desc = mark.Desc;
                LineList.Add(mark2);
            }
            else
            {
                //查看是否已经存在.
                foreach (var item in temp.RefList)
                {
                    if (item.hand == mark.Info.hand && item.Parent == mark.Info.Parent)
                    {
                        UpdateMark(mark);

                        return;
                    }
                }
                temp.RefList.Add(mark.Info);
            }
        }

        /// <summary>
        /// Only takes effect when both the Id and a (hand, Parent) reference match. Name and Desc
        /// are not updated here; only the flags, Option and PointList are.
        /// </summary>
        public void UpdateMark(CustomMapMarkLine mark)
        {
            CustomMapMarkLine temp = GetMark(mark.Id);
            if (temp == null)
            {
                return;
            }
            else
            {
                foreach (var item in temp.RefList)
                {
                    if (item.hand == mark.Info.hand && item.Parent == mark.Info.Parent)
                    {
                        temp.IsEditAble = mark.IsEditAble;
                        temp.IsDragAble = mark.IsDragAble;
                        temp.Option = mark.Option;
                        temp.PointList = mark.PointList;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first line with the same Id, whatever references it holds.
        /// </summary>
        public void DelMark(CustomMapMarkLine mark)
        {
            for (int i = 0; i < LineList.Count; i++)
            {
                CustomMapMarkLine temp = LineList[i];
                if (temp.Id == mark.Id)
                {
                    LineList.RemoveAt(i);
                    return;
                }
            }
        }

        public CustomMapMarkLine GetMark(string id)
        {
            foreach (var item in LineList)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on hand alone and ignores Parent, returning the first line that has any
        /// reference with that handle.
        /// </summary>
        public CustomMapMarkLine GetMark(IntPtr handle)
        {
            foreach (var item in LineList)
            {
                foreach (var line in item.RefList)
                {
                    if (line.hand == handle)
                    {
                        return item;
                    }
                }
                
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when reading or deserializing throws. Otherwise it returns how many lines
        /// were added, which is 0 when the XML isn't a line list. Lines whose Id is already present
        /// are skipped, so loading twice adds nothing new.
        /// </summary>
        public int LoadMapCustomMark(string path)
        {
            List<CustomMapMarkLine> list = null;
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8);
                string temp = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                // The "as" cast yields null for content of another type, and the null check below
                // turns that into a count of 0.
                list = XmlUtil.Deserialize(typeof(List<CustomMapMarkLine>), temp) as List<CustomMapMarkLine>;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("加载自定义点信息失败:" + ex.Message);

                return -1;
            }
            
            int count = 0;
            if (list != null)
            {
                foreach (var item in list)
                {
                    CustomMapMarkLine mark = GetMark(item.Id);
                    if (mark == null)
                    {
                        LineList.Add(item);
                        count++;
                    }
                }

            }

            return count;
        }

        /// <summary>
        /// Writes the whole LineList, creating the target folder when the file doesn't exist yet.
        /// Failures are logged and not rethrown, so callers get no signal that saving failed.
        /// </summary>
        public void SaveMapCustomMark(string path)
        {
            try
            {
                string temp = XmlUtil.Serializer(typeof(List<CustomMapMarkLine>), LineList);
                if (!System.IO.File.Exists(path))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    System.IO.Directory.CreateDirectory(fi.DirectoryName); 
                }

                System.IO.File.WriteAllText(path, temp, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("保存自定义线信息失败:" + ex.Message);
            }

        }
        #endregion
    }

    /// <summary>
    /// Persistent set of point-linked lines. Loading resolves Ids against the global point
    /// collection, so that collection has to hold the points before the first LineList access.
    /// </summary>
    public class MapCustomMarkPointLineCollection
    {
        #region Properties
        public List<CustomMapMarkPointLine> LineList
        {
            get
            {
                if (mLineList == null)
                {
                    mLineList = new List<CustomMapMarkPointLine>();
                    // Same re-entry guard as the coordinate-line collection: the empty list exists
                    // before loading starts.
                    if (m_path != null)
                    {
                        LoadMapCustomMark(m_path);
                    }
                }
                return mLineList;
            }
        }
        #endregion

        #region Fields
        private string m_path;
        private List<CustomMapMarkPointLine> mLineList;
        #endregion
        #region Constructor
        public MapCustomMarkPointLineCollection(string path)
        {
            m_path = path;
        }
        #endregion
         
        #region Method
        /// <summary>
        /// Same add-or-reference rules as the coordinate-line AddMark. The point objects in
        /// PointList are shared with the caller's mark, and AtLineList is left as it is.
        /// </summary>
        public void AddMark(CustomMapMarkPointLine mark)
        {
            CustomMapMarkPointLine temp = GetMark(mark.Id);
            if (temp == null)
            {
                CustomMapMarkPointLine mark2 = new CustomMapMarkPointLine();
                mark2.RefList.Add(mark.Info);
                mark2.Id = mark.Id;
                mark2.IsDragAble = mark.IsDragAble;
                mark2.IsEditAble = mark.IsEditAble;
                mark2.Option = mark.Option;
                mark2.PointList = mark.PointList;
                mark2.Name = mark.Name;
                mark2.Desc = mark.Desc;
                LineList.Add(mark2);
            }
            else
            {
                //查看是否已经存在.
                foreach (var item in temp.RefList)
                {
                    if (item.hand == mark.Info.hand && item.Parent == mark.Info.Parent)
                    {
                        UpdateMark(mark);

                        return;
                    }
                }
                temp.RefList.Add(mark.Info);
            }
        }

        public void UpdateMark(CustomMapMarkPointLine mark)
        {
            CustomMapMarkPointLine temp = GetMark(mark.Id);
            if (temp == null)
            {
                return;
            }
            else
            {
                foreach (var item in temp.RefList)
                {
                    if (item.hand == mark.Info.hand && item.Parent == mark.Info.Parent)
                    {
                        temp.IsEditAble = mark.IsEditAble;
                        temp.IsDragAble = mark.IsDragAble;
                        temp.Option = mark.Option;
                        temp.PointList = mark.PointList;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Dispose runs before removal so the removed line's Id no longer appears in any point's
        /// AtLineList.
        /// </summary>
        public void DelMark(CustomMapMarkPointLine mark)
        {
            for (int i = 0; i < LineList.Count; i++)
            {
                CustomMapMarkPointLine temp = LineList[i];
                if (temp.Id == mark.Id)
                {
                    temp.Dispose();
                    LineList.RemoveAt(i);
                    return;
                }
            }
        }

        public CustomMapMarkPointLine GetMark(string id)
        {
            foreach (var item in LineList)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        public CustomMapMarkPointLine GetMark(IntPtr handle)
        {
            foreach (var item in LineList)
            {
                foreach (var line in item.RefList)
                {
                    if (line.hand == handle)
                    {
                        return item;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Unlike the coordinate-line version, this returns -1 both on failure and when nothing was
        /// added. A line is kept only if at least two of its Ids resolve to points. Example: Ids
        /// ["a","b"] where only "a" exists leave one point, so that line is dropped.
        /// </summary>
        public int LoadMapCustomMark(string path)
        {
            List<CustomMapMarkPointLine> list = null;
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8);
                string temp = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                list = XmlUtil.Deserialize(typeof(List<CustomMapMarkPointLine>), temp) as List<CustomMapMarkPointLine>;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("加载自定义点信息失败:" + ex.Message);

                return -1;
            }

            int count = 0;
            if (list != null)
            {
                foreach (var item in list)
                {
                    CustomMapMarkPointLine mark = GetMark(item.Id);
                    if (mark == null)
                    {
                        item.ConvertId2Mark();
                        if (item.PointList.Count > 1)
                        {
                            foreach (var point in item.PointList)
                            {
                                // Re-links each resolved point back to the line, since AtLineList
                                // is not serialized.
                                if (!point.AtLineList.Contains(item.Id))
                                {
                                    point.AtLineList.Add(item.Id);
                                }
                            }
                            LineList.Add(item);
                            count++;
                        }                        
                    }
                }

            }

            if(count == 0) return -1;
            return count;
        }

        /// <summary>
        /// Refreshes every line's MarkIDList first, because the serializer writes only the Ids and
        /// not the point objects.
        /// </summary>
        public void SaveMapCustomMark(string path)
        {
            try
            {
                for (int i = 0; i < LineList.Count; i++)
                {
                    CustomMapMarkPointLine  temp = LineList[i];
                    temp.ConvertMark2Id();
                }
                string temp2 = XmlUtil.Serializer(typeof(List<CustomMapMarkPointLine>), LineList);
                if (!System.IO.File.Exists(path))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    System.IO.Directory.CreateDirectory(fi.DirectoryName);
                }

                System.IO.File.WriteAllText(path, temp2, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("保存自定义线信息失败:" + ex.Message);
            }

        }
        #endregion
    }

    /// <summary>
    /// 仅为向前兼容，新的加载和保存调用
    /// GlobalParam.GetInstance().localData.mapCustomMarkPoint
    /// GlobalParam.GetInstance().localData.mapCustomMarkLine
    /// </summary>
    public class MapPathManagerLine 
    {
        #region Properties
        /// <summary>
        /// Process-wide list shared by all callers. LoadMapCustomMark replaces it rather than
        /// merging into it.
        /// </summary>
        public static List<CustomMapMarkLine> lineList
        {
            get { return list; }
        }
        #endregion

        #region Fields
        private static List<CustomMapMarkLine> list = new List<CustomMapMarkLine>();
        #endregion

        #region Method
        /// <summary>
        /// Reads the file as coordinate lines first. If that yields a null or empty list, it reads
        /// the same file again in the point-line format and converts it. When reading throws, list
        /// keeps its previous value, and the fallback runs only if that value is null or empty.
        /// </summary>
        public static void LoadMapCustomMark(string path)
        {
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8);
                string temp = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                list = XmlUtil.Deserialize(typeof(List<CustomMapMarkLine>), temp) as List<CustomMapMarkLine>;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("加载自定义点信息失败:" + ex.Message);
            }

            if (list == null || list.Count == 0)
            {
                LoadMapCustomMar(path);
            }
        }

        /// <summary>
        /// Converts point lines into coordinate lines by copying each resolved point's Pos in
        /// order. Desc is not carried over. As in the collection loader, lines with fewer than two
        /// resolved points are dropped, and unresolved Ids are skipped through ConvertId2Mark.
        /// </summary>
        private static void LoadMapCustomMar(string path)
        {
            List<CustomMapMarkPointLine> list2 = new List<CustomMapMarkPointLine>();
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8);
                string temp = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                list2 = XmlUtil.Deserialize(typeof(List<CustomMapMarkPointLine>), temp) as List<CustomMapMarkPointLine>;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Exception("加载自定义点信息失败:" + ex.Message);
                return;
            }

            if (list2 != null)
            {
                // list can be null here when the first read's cast failed, so a list is created
                // before the converted lines are appended.
                if (list == null)
                {
                    list = new List<CustomMapMarkLine>();
                }
                foreach (var item in list2)
                {
                    item.ConvertId2Mark();
                    if (item.PointList.Count > 1)
                    {
                        CustomMapMarkLine mark = new CustomMapMarkLine();
                        mark.Id = item.Id;
                        mark.Info = item.Info;
                        mark.Name = item.Name;
                        mark.Option= item.Option;
                        foreach (var point in item.PointList)
                        {
                            mark.PointList.Add(point.Pos);
                        }
                        list.Add(mark);
                    }
                }

            } 
        }
        #endregion
    }
}
