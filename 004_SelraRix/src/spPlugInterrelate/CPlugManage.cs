/*
 * Loads plugin adapters from assemblies with the .bsp extension under a folder. It keeps only
 * those whose declared dependency version is no newer than the running assembly's version, and
 * then looks plugins up by ID. LoadPlugDLL rebuilds the one list that PlugList exposes and GetPlug
 * searches, so lookups see only plugins accepted by the latest load. Rejected plugins are reported
 * through the main form when one exists.
 */
using System.Reflection;
namespace spPlugInterrelate
{
    public class CPlugManage
    {
        /// <summary>
        /// 插件适配器列表
        /// </summary>
        public System.Collections.Generic.IList<PlugInterface> PlugList
        {
            get { return _PlugList; }
        }
        private System.Collections.Generic.IList<PlugInterface> _PlugList = new System.Collections.Generic.List<PlugInterface>();

        public System.Collections.Generic.IList<PlugInterface> LoadPlugDLL(string plugBasePath)
        {
            string currentAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
            // The list is cleared first, so a reload replaces the list rather than appending to
            // it, and a folder with no matching assemblies leaves it empty.
            _PlugList.Clear();
            //插件路径下所有 bsp PlugInterface 适配器集合
            System.Collections.Generic.IList<System.Reflection.Assembly> assList = spPlugInterrelate.AssemblyUtility.GetAssemblyList(plugBasePath, "*.bsp");
            if (assList.Count > 0)
            {
                for (int i = 0; i < assList.Count; i++)
                {
                    System.Collections.Generic.IList<spPlugInterrelate.PlugInterface> piList = spPlugInterrelate.AssemblyUtility.GetInstanceByInterface<spPlugInterrelate.PlugInterface>(assList[i], "PlugInterface");
                    for (int j = 0; j < piList.Count; j++)
                    {
                        if (piList[j].Info == null)
                        {
                            LogUtility.Logger.Error("插件信息为null.");
                            continue;
                        }

                        string dependBrariDexVersion = piList[j].Info.SmartCommonVersion;
                        string[] vers = dependBrariDexVersion.Split('.');
                        // This message is only a warning, because the loop continues. A value with
                        // three parts such as "0.2.0" still parses below and can be accepted.
                        if (vers == null || vers.Length != 4)
                        {
                            SelraRix.GlobalParam param = SelraRix.GlobalParam.GetInstance();
                            if (param != null && param.mainForm != null)
                            {
                                string strErr = string.Format("插件[{0}]版本号格式错误(正确: 0.2.0.7590)", piList[j].Info.ToString());
                                param.mainForm.GARNEMEXAssist.ShowMsg(strErr);
                            }
                        }

                        System.Version verOutValuePlugDependVersion = null;
                        System.Version verOutValueCurVersion = null;
                        // A parse failure leaves one or both versions null, which sends the plugin
                        // to the rejection branch below.
                        try
                        {
                            verOutValuePlugDependVersion = new System.Version(dependBrariDexVersion);
                            verOutValueCurVersion = new System.Version(currentAssemblyVersion);
                        }
                        catch (System.Exception)
                        {
                            string str = string.Format("版本格式错误{0} {1}", dependBrariDexVersion, currentAssemblyVersion);
                            System.Diagnostics.Debugger.Log(0, "plug", str);
                        }

                        if (verOutValuePlugDependVersion != null && verOutValueCurVersion != null && verOutValuePlugDependVersion <= verOutValueCurVersion)
                        {
                            _PlugList.Add(piList[j]);
                        }
                        else
                        {
                            SelraRix.GlobalParam param = SelraRix.GlobalParam.GetInstance();
                            if (param != null && param.mainForm != null)
                            {
                                string strErr = string.Format("插件[{0}]依赖BrariDex版本[{1}]高于当前版本[{2}]", piList[j].Info.ToString(), piList[j].Info.SmartCommonVersion, currentAssemblyVersion);
                                param.mainForm.GARNEMEXAssist.ShowMsg(strErr);
                            }
                        }
                    }//end for j
                }//end for i
            }//if (assList.Count > 0)
            return _PlugList;
        }

        public bool GetPlug(string plugID, out PlugInterface outPlug)
        {
            if (plugID == null)
            {
                outPlug = null;
                return false;
            }

            // Reduces the ID to its hash and defers to the integer overload.
            return GetPlug(plugID.GetHashCode(), out outPlug);
        }
        public bool GetPlug(int plugIDHashCode, out PlugInterface outPlug)
        {
            // Returns the first plugin in list order whose Info.ID hash equals the given value. A
            // later plugin with the same hash is never returned.
            foreach (PlugInterface item in this.PlugList)
            {
                if (item.Info.ID.GetHashCode() == plugIDHashCode)
                {
                    outPlug = item;
                    return true;
                }
            }
            outPlug = null;
            return false;
        }
    }
}
