using System;
using System.Collections.Generic;
using System.IO;

namespace EvleNix
{
    /// <summary>
    /// 播放器配置, kept by ucRecord in PlayerConfig.xml beside the client's config.ini.
    /// </summary>
    public class PlayerConfig
    {
        public static readonly string ConfigFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SmartEye");

        public string SnapshotPath { get; set; } = Path.Combine(ConfigFolder, "Snapshot");
        public bool IsSaveSnapshot2Mem { get; set; }
        public string LastRecordFileName { get; set; }
        // 播放列表
        public List<string> RecordFiles { get; set; } = new List<string>();
    }
}
