/*
 * Builds a list of language packages from every .lang file in the Language folder beside the
 * application, including subfolders, and maps between a language's display name and its file name.
 * The private constructor runs when the static instance is created, so the scan happens once, and
 * files added later are not picked up. Each entry pairs the Language and LanguageID values read
 * from the file's Info section with the file's full path. Lookups walk the list in order and
 * return the first match, or a fixed fallback when none matches.
 */
using System;
using System.Collections.Generic;

namespace SelraRix
{
    public class LanguagePackageManager
    {
        /// <summary>
        /// Created eagerly, so the Language folder is scanned when the type is first used.
        /// </summary>
        private static LanguagePackageManager instance = new LanguagePackageManager();
        public static LanguagePackageManager Instance
        {
            get
            {
                return instance;
            }
        }
        private List<LanguagePackage> languagePackageList = new List<LanguagePackage>();
        public List<LanguagePackage> LanguagePackageList
        {
            get
            {
                return languagePackageList;
            }
        }
        /// <summary>
        /// If the folder is missing, GetLanguageFileName returns null and the list stays empty, so
        /// both lookups return their fallbacks.
        /// </summary>
        private LanguagePackageManager()
        {
            string[] fileName = GetLanguageFileName();
            if (fileName != null)
            {
                for(int i = 0; i < fileName.Length; i++)
                {
                    string language = SelraRix.IniFileAdapter.GetIniKeyValue("Info", "Language", "简体中文", 1024, fileName[i]);
                    string ID = SelraRix.IniFileAdapter.GetIniKeyValue("Info", "LanguageID", "101", 1024, fileName[i]);
                    languagePackageList.Add(new LanguagePackage(ID, language, fileName[i]));
                }    
            }
        }
        /// <summary>
        /// Returns the full paths of all .lang files in the folder tree, in the order
        /// Directory.GetFiles yields them. It returns null, not an empty array, when the folder
        /// does not exist.
        /// </summary>
        private string[] GetLanguageFileName()
        {
            string[] stringDirectory = null;
            string directory = SelraRix.GlobalLocalData.AppLocation + "\\" + "Language";
            if (System.IO.Directory.Exists(directory))
            {
                List<string> fileFullNames = new List<string>();
                foreach (string fileName in System.IO.Directory.GetFiles(directory, "*.lang", System.IO.SearchOption.AllDirectories))
                {
                    System.IO.FileInfo finfo = new System.IO.FileInfo(fileName);
                    fileFullNames.Add(finfo.FullName);
                }
                stringDirectory = new string[fileFullNames.Count];
                for (int i = 0; i < stringDirectory.Length; i++)
                {
                    stringDirectory[i] = fileFullNames[i];
                }
            }
            return stringDirectory;
        }
        /// <summary>
        /// Expects a bare file name with extension: English.lang matches the package whose FileName
        /// is English. The comparison is case-sensitive, and no match returns the default language
        /// name literal.
        /// </summary>
        public string GetLanguageName(string fileName)
        {
            foreach (LanguagePackage language in LanguagePackageList)
            {
                if ((language.FileName + ".lang").Equals(fileName))
                {
                    return language.Language;
                }
            }
            return "简体中文";
        }
        /// <summary>
        /// The reverse of GetLanguageName: returns the file name without extension for a display
        /// name, or "Chinese" when no package has that name.
        /// </summary>
        public string GetLanguageFileName(string languageName)
        {
            foreach(LanguagePackage language in LanguagePackageList)
            {
                if (language.Language.Equals(languageName))
                {
                    return language.FileName;
                }
            }
            return "Chinese";
        }
        public class LanguagePackage
        {
            private string fileFullName;
            private string fileName;
            public string ID { get; set; }
            public string Language { get; set; }
            public string FileFullName
            {
                get
                {
                    return fileFullName;
                }
                set
                {
                    fileFullName = value;
                    // Splitting on '.', '\\' and '/' and taking the second-to-last piece gives the
                    // file name without its extension, e.g. C:\\App\\Language\\English.lang →
                    // English. A name containing more dots keeps only the part before the last
                    // one.
                    string[] pathList = fileFullName.Split(new char[] {'.', '\\', '/'});
                    fileName = pathList[pathList.Length-2];
                }
            }
            public string FileName
            {
                get
                {
                    return fileName;
                }
            }

            /// <summary>
            /// Assigning FileFullName already fills fileName through the setter. The path must
            /// split into at least two pieces on '.', '\\' or '/', or indexing Length-2 throws.
            /// </summary>
            public LanguagePackage(string id,string language,string fileName)
            {
                this.ID = id;
                this.Language = language;
                this.FileFullName = fileName;
                string[] pathList = fileFullName.Split(new char[] { '.', '\\', '/' });
                this.fileName = pathList[pathList.Length - 2];
            }
        }
    }
}
