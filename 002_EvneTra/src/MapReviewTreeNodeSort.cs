/*
 * Orders map review tree nodes for sorting. Only nodes of the same kind are compared: sessions
 * tie, online devices come before offline ones and then sort by text, and channels sort by number.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace EvneTra
{
    ///// <summary>
    ///// 地图回显树按照指定的列进行排序
    ///// </summary>
    public class MapReviewTreeNodeSort : IComparer
    {
        public int Compare(Object x, Object y)
        {
            MapReviewTreeType obj1 = x as MapReviewTreeType;
            MapReviewTreeType obj2 = y as MapReviewTreeType;

            // A null argument, or one that is not a MapReviewTreeType, compares as equal, so it
            // stays a tie.
            if (obj1 == null || obj2 == null)
                return 0;
            
            // Nodes of different kinds always tie here, so kinds are never ordered against each
            // other.
            if(!obj1.MapReviewNodeType.Equals(obj2.MapReviewNodeType))
                return 0;

            switch (obj1.MapReviewNodeType)
            {
                case MapReviewTreeType.NodeType.NODETYPE_SESSION:   //会话
                    return 0;
                case MapReviewTreeType.NodeType.NODETYPE_DEVICE:    //地图设备
                    if(obj1.BOnline != obj2.BOnline)
                    {
                        // An offline device gives 1 and sorts after an online one. For example,
                        // offline against online gives 1, and online against offline gives -1.
                        if( obj1.BOnline == false)
                            return 1;
                        return -1;
                    }
                    // Devices with the same online state fall through to the text comparison
                    // below.
                    break;
                case MapReviewTreeType.NodeType.NODETYPE_CHANNEL:   //通道
                    // Channels are ordered by channel number; equal numbers compare as equal.
                    if(obj1.ChannelNo == obj2.ChannelNo)
                        return 0;
                    if(obj1.ChannelNo > obj2.ChannelNo)
                        return 1;
                    return -1;
            }
            return obj1.Text.CompareTo(obj2.Text);
        }
    }
}
