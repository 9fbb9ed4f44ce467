/*
 * Orders the nodes of a PU management tree by node kind, connection colour, name and device type.
 * Compare first puts remote PU group nodes ahead of every other node. After that it only ranks
 * nodes of the same kind: two PU nodes, or two PU device nodes. PU nodes are ranked by foreground
 * colour and then by text, and device nodes by a fixed type precedence and then by device index.
 * Every other pairing counts as equal. Each test unboxes Tag to TREE_NODE_TYPE, so every non-null
 * node's Tag must hold that enum, or the cast throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager
{
    /// <summary>
    /// 字符串比较 比较树排序结点
    /// </summary>
    class PuNodeSortString : IComparer
    {
        /// <summary>
        /// 默认比较大小方法
        /// </summary>
        public int Compare(Object x, Object y)
        {
            // The 'as' casts give null for an argument that is not a TreeNode instead of throwing,
            // and the check below turns that into equality, so such a pair does not stop a sort.
            TreeNode xNode = x as TreeNode;
            TreeNode yNode = y as TreeNode;
            if (xNode == null || yNode == null)
            {
                return 0;
            }
            //PU之间排序按PU名字比较

            //此处更改，PULogin未登录且远程服务器拒绝访问的情况下，为搜索出的本地PU排序，排在列表后面
            if (PUManageLeftSetting.TREE_NODE_TYPE.REMOTE_PU_GROUP == (PUManageLeftSetting.TREE_NODE_TYPE)xNode.Tag
                && PUManageLeftSetting.TREE_NODE_TYPE.REMOTE_PU_GROUP != (PUManageLeftSetting.TREE_NODE_TYPE)yNode.Tag)
            {
                //1<2
                return -1;
            }

            // Mirror of the previous test, which keeps the result antisymmetric: when only y is
            // the remote PU group, x sorts after it. If both nodes are remote groups, or neither
            // is, control falls through to the same-kind checks below.
            if (PUManageLeftSetting.TREE_NODE_TYPE.REMOTE_PU_GROUP != (PUManageLeftSetting.TREE_NODE_TYPE)xNode.Tag
                && PUManageLeftSetting.TREE_NODE_TYPE.REMOTE_PU_GROUP == (PUManageLeftSetting.TREE_NODE_TYPE)yNode.Tag)
            {
                //2<1
                return 1;
            }

            // Two remote PU groups skip both this block and the device block and end as equal at
            // the bottom.
            if (PUManageLeftSetting.TREE_NODE_TYPE.PU == (PUManageLeftSetting.TREE_NODE_TYPE)xNode.Tag
                && PUManageLeftSetting.TREE_NODE_TYPE.PU == (PUManageLeftSetting.TREE_NODE_TYPE)yNode.Tag)
            {
                //登录且连接的PU排序在前，未登录不可用但是已授权的PU排在列表后面
                if (System.Drawing.Color.Black == xNode.ForeColor
                    && System.Drawing.Color.Gray == yNode.ForeColor)
                {
                    //1<2
                    return -1;
                }

                // Mirror case of the colour rule. Any other colour pairing, such as both Black or
                // both Gray, falls through to the name comparison, so names only order PUs in the
                // same state. CompareTo compares text character by character in the current
                // culture, not numerically, so "Cam10" sorts before "Cam2".
                if (System.Drawing.Color.Gray == xNode.ForeColor
                    && System.Drawing.Color.Black == yNode.ForeColor)
                {
                    //1>2
                    return 1;
                }

                //PU的比较按名称比较
                return xNode.Text.CompareTo(yNode.Text);
            }

            // Device nodes are ranked by a fixed type precedence: external device, video in, audio
            // in, audio out, GPS, PTZ, serial port, alert in, alert out, storage. Each type gets
            // three tests. If both nodes have that type, they compare by index; if only x has it,
            // the result is -1; if only y has it, the result is 1. A pair where neither node has
            // the type passes on to the next type.
            if (PUManageLeftSetting.TREE_NODE_TYPE.PU_DEVICE == (PUManageLeftSetting.TREE_NODE_TYPE)xNode.Tag
                && PUManageLeftSetting.TREE_NODE_TYPE.PU_DEVICE == (PUManageLeftSetting.TREE_NODE_TYPE)yNode.Tag)
            {
                // These casts assume every node tagged PU_DEVICE is a TreeNodePuDevice; otherwise
                // node1 or node2 is null and reading Type throws.
                PUManageLeftSetting.TreeNodePuDevice node1 = x as PUManageLeftSetting.TreeNodePuDevice;
                PUManageLeftSetting.TreeNodePuDevice node2 = y as PUManageLeftSetting.TreeNodePuDevice;

                //EVECA_PVD_EXTERNAL_DEVICE 类型设备先于其他类型设备排序
                //都是EVECA_PVD_EXTERNAL_DEVICE 类型的设备使用PU_DEVICE_INDEX值比较,否则按类型比较
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE == node1.Type 
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE == node2.Type)
                {
                    // The index difference gives the sign the sorter needs: indexes 3 and 1 give
                    // 2, so the device with index 1 comes first, and equal indexes give 0.
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.EVECA_PVD_EXTERNAL_DEVICE == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                // Reached only when neither device is external, so video inputs come before every
                // type below.
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN == node2.Type)
                {
                    // 1>2
                    return 1;
                }


                // Audio inputs rank after video inputs; each type below repeats the same three
                // tests one step lower in precedence.
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.GPS == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                // PTZ ranks after GPS and before serial ports; two PTZ devices are ordered by
                // index as above.
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.PTZ == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                // Alert inputs rank after serial ports and before alert outputs.
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT == node2.Type)
                {
                    // 1>2
                    return 1;
                }

                // Storage is the last ranked type. When neither device matches any listed type,
                // the block ends without returning and the pair reaches the final return.
                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE == node2.Type)
                {
                    return node1.PuDeviceIndex - node2.PuDeviceIndex;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE == node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE != node2.Type)
                {
                    // 1<2
                    return -1;
                }

                if (PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE != node1.Type
                    && PUManageLeftSetting.TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE == node2.Type)
                {
                    // 1>2
                    return 1;
                }
            }
            // Reached in three cases: nodes of different kinds (for example a PU beside a PU
            // device), two remote PU groups, and device pairs whose types both fall outside the
            // listed ones. All of these count as equal, which leaves their order to the sort
            // algorithm.
            return 0;
        }
    }
}
