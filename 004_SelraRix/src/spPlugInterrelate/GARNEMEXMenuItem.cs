using System;
using System.Collections.Generic;

namespace spPlugInterrelate
{
    /// <summary>
    /// Describes a plugin menu entry; SubMenuItem holds its children, so menus can nest.
    /// </summary>
    public class GARNEMEXMenuItem
    {
        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Tag 在GCUS服务器消息中心中点击回调的方法名称
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// MenuItem
        /// </summary>
        public System.EventHandler Click;

        /// <summary>
        /// 子菜单
        /// </summary>
        public System.Collections.Generic.IList<GARNEMEXMenuItem> SubMenuItem{ get; set; }

    }
}
