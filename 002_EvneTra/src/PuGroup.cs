/*
 * Keeps a flat in-memory list of PU folders, each holding PU id strings and an optional parent
 * folder reference, and persists it as one XML file in the monitor data folder. readXmlFile
 * rebuilds the list from that file, and saveXmlFile rewrites the whole file from the list.
 * Deletion, renaming and PU moves save at once, while createPuGroup and puFolderListSort change
 * only memory until the next save. A PU is kept in at most one folder by clearing its old
 * membership before adding it elsewhere.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace EvneTra
{
    /// <summary>
    /// The local PU folders of the device tree ("local group" tab): folders may nest, each PU
    /// sits in at most one folder. They are kept per data folder in Pu_Group.xml.
    /// </summary>
    public class PuGroup
    {
        private const string PU_GROUP_FILE = "Pu_Group.xml";

        public class PuFolder
        {
            public string id;
            public string name;
            /// <summary>
            /// Null for a top-level folder; nesting is expressed only through this reference, not
            /// by nesting lists.
            /// </summary>
            public PuFolder parent;
            /// <summary>
            /// Holds PU id strings; membership checks compare them by string value.
            /// </summary>
            public ArrayList puList = new ArrayList();
        }

        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Flat list of all folders at every depth, in insertion order until puFolderListSort runs.
        /// </summary>
        private ArrayList m_puFolderList = new ArrayList();
        private string m_editingName;

        public PuGroup(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public ArrayList PuFolderList
        {
            get { return m_puFolderList; }
        }

        private string FileName
        {
            get { return Path.Combine(m_globalParam.localData.MonitorDataLocation, PU_GROUP_FILE); }
        }

        private PuFolder findFolder(string folderId)
        {
            foreach (PuFolder folder in m_puFolderList)
            {
                if (folder.id == folderId)
                {
                    return folder;
                }
            }
            return null;
        }

        /// <summary>
        /// A new folder under the session; an empty name gets a numbered default name.
        /// </summary>
        public PuFolder createPuGroup(string name)
        {
            PuFolder folder = new PuFolder();
            // The "N" format gives 32 hex digits without dashes, and this id is what the other
            // methods look folders up by.
            folder.id = Guid.NewGuid().ToString("N");
            folder.name = name;
            if (string.IsNullOrEmpty(folder.name))
            {
                string baseName = SelraRix.MultiLanguage.ConvertString("VideoReviewControl", "NewFolder", "新建文件夹");
                folder.name = baseName;
                // Tries the base name, then the base name plus 1, 2 and so on until no folder has
                // that name; with the base name and its 1 variant taken, the folder gets the 2
                // variant.
                for (int i = 1; findFolderByName(folder.name) != null; i++)
                {
                    folder.name = baseName + i;
                }
            }
            // The new folder has no parent and is not saved here; the caller must call saveXmlFile
            // to keep it.
            m_puFolderList.Add(folder);
            return folder;
        }

        private PuFolder findFolderByName(string name)
        {
            foreach (PuFolder folder in m_puFolderList)
            {
                if (folder.name == name)
                {
                    return folder;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the folder; its PUs go back to no folder.
        /// </summary>
        public void deletePuGroup(string folderId)
        {
            PuFolder folder = findFolder(folderId);
            if (folder != null)
            {
                m_puFolderList.Remove(folder);
                saveXmlFile();
            }
        }

        public void beginEditName(string folderId)
        {
            PuFolder folder = findFolder(folderId);
            m_editingName = folder == null ? null : folder.name;
        }

        /// <summary>
        /// Renames the folder; an empty name or one that another folder has is refused.
        /// </summary>
        public bool endEditName(string newName, string folderId)
        {
            PuFolder folder = findFolder(folderId);
            // A name of only spaces is refused, but an accepted name is stored as given, without
            // trimming.
            if (folder == null || string.IsNullOrEmpty(newName.Trim()))
            {
                return false;
            }
            PuFolder other = findFolderByName(newName);
            // Keeping the folder's own current name is allowed, because the match is then the
            // folder itself.
            if (other != null && other != folder)
            {
                return false;
            }
            folder.name = newName;
            m_editingName = null;
            saveXmlFile();
            return true;
        }

        public PuFolder getPuFolderOnPuId(string puId)
        {
            foreach (PuFolder folder in m_puFolderList)
            {
                // Returns the first folder in list order that holds the id, or null if none does.
                if (folder.puList.Contains(puId))
                {
                    return folder;
                }
            }
            return null;
        }

        public void addPu2PuFolder(string folderId, string puId)
        {
            PuFolder folder = findFolder(folderId);
            if (folder == null)
            {
                return;
            }
            // Removing the PU from its current folder first keeps each PU in at most one folder;
            // moving it into its own folder puts it back at the end of that folder's list.
            removeFromFolder(puId);
            folder.puList.Add(puId);
            saveXmlFile();
        }

        public void removeFromFolder(string puId)
        {
            PuFolder folder = getPuFolderOnPuId(puId);
            if (folder != null)
            {
                folder.puList.Remove(puId);
                saveXmlFile();
            }
        }

        public void puFolderListSort()
        {
            // Sorts in place by the current culture's name order; the new order reaches the file
            // only on the next save.
            m_puFolderList.Sort(new FolderNameComparer());
        }

        private class FolderNameComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return string.Compare(((PuFolder)x).name, ((PuFolder)y).name, StringComparison.CurrentCulture);
            }
        }

        public void saveXmlFile()
        {
            // Creates the data folder if it is missing, so that doc.Save does not fail on a new
            // install.
            Directory.CreateDirectory(m_globalParam.localData.MonitorDataLocation);
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("PuGroup");
            doc.AppendChild(root);
            foreach (PuFolder folder in m_puFolderList)
            {
                XmlElement element = doc.CreateElement("Folder");
                element.SetAttribute("id", folder.id);
                element.SetAttribute("name", folder.name);
                // A folder with no parent gets an empty parent attribute; on reading, a parent id
                // that matches no folder gives a null parent.
                element.SetAttribute("parent", folder.parent == null ? "" : folder.parent.id);
                foreach (string puId in folder.puList)
                {
                    XmlElement pu = doc.CreateElement("Pu");
                    pu.SetAttribute("id", puId);
                    element.AppendChild(pu);
                }
                root.AppendChild(element);
            }
            doc.Save(FileName);
        }

        public void readXmlFile()
        {
            // Whatever is in memory is dropped even when the file is missing, so the list then
            // ends up empty.
            m_puFolderList.Clear();
            if (!File.Exists(FileName))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // file.
            doc.XmlResolver = null;
            doc.Load(FileName);
            // Parent ids are set aside per folder object and resolved only after every folder is
            // loaded, so a child listed before its parent still finds it.
            Hashtable parents = new Hashtable();
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("Folder"))
            {
                PuFolder folder = new PuFolder();
                folder.id = element.GetAttribute("id");
                folder.name = element.GetAttribute("name");
                foreach (XmlElement pu in element.SelectNodes("Pu"))
                {
                    folder.puList.Add(pu.GetAttribute("id"));
                }
                parents[folder] = element.GetAttribute("parent");
                m_puFolderList.Add(folder);
            }
            foreach (PuFolder folder in m_puFolderList)
            {
                folder.parent = findFolder((string)parents[folder]);
            }
        }
    }
}
