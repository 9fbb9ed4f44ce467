/*
 * Orders nodes of the decoder-manager device tree for sorting. Device IP nodes come first by
 * higher OnlineStatus, then by Text. Device channel nodes go before decoder channel nodes.
 * Channels of the same kind sort by ascending ChannelIndex, then by Text. Any other pairing counts
 * as equal.
 */
using SmartEyeManager.DecoderManager;
using System.Collections.Generic;
using System.Collections;

namespace SmartEyeManager.DecoderManager
{
    // 设备树节点比较
    public class DecoderNodeSort : IComparer
    {
        public int Compare(object x, object y)
        {
            DecoderManagerLeftSetting.TreeNodeDecoder a = x as DecoderManagerLeftSetting.TreeNodeDecoder;
            DecoderManagerLeftSetting.TreeNodeDecoder b = y as DecoderManagerLeftSetting.TreeNodeDecoder;
            // If either argument is not a TreeNodeDecoder, the `as` casts give null and the pair
            // compares equal, so these items are never reordered against each other.
            if (a == null || b == null)
            {
                return 0;
            }
            else
            {
                // OnlineStatus sorts in descending order. For example, a=1 and b=0 gives -1, so
                // the higher status is placed first. A tie falls back to string.Compare on Text.
                if (DecoderManagerLeftSetting.NodeType.NodeDeviceIpInfo == a.NodeType && DecoderManagerLeftSetting.NodeType.NodeDeviceIpInfo == b.NodeType)
                {
                    if (a.OnlineStatus > b.OnlineStatus)
                    {
                        return -1;
                    }
                    else if (a.OnlineStatus < b.OnlineStatus)
                    {
                        return 1;
                    }
                    else
                    {
                        return string.Compare(a.Text, b.Text);
                    }
                }
                else if (DecoderManagerLeftSetting.NodeType.NodeDeviceChannelInfo == a.NodeType && DecoderManagerLeftSetting.NodeType.NodeDecoderChannelInfo == b.NodeType)
                {
                    // A device channel always precedes a decoder channel, whatever their indexes.
                    // The mirrored branch below returns 1, which keeps the ordering consistent
                    // when the arguments are swapped.
                    return -1;
                }
                else if (DecoderManagerLeftSetting.NodeType.NodeDecoderChannelInfo == a.NodeType && DecoderManagerLeftSetting.NodeType.NodeDeviceChannelInfo == b.NodeType)
                {
                    return 1;
                }
                else if (DecoderManagerLeftSetting.NodeType.NodeDeviceChannelInfo == a.NodeType && DecoderManagerLeftSetting.NodeType.NodeDeviceChannelInfo == b.NodeType)
                {
                    // Channel indexes sort ascending. For example, 2 against 5 returns -1.
                    if (a.ChannelIndex < b.ChannelIndex)
                    {
                        return -1;
                    }
                    else if (a.ChannelIndex > b.ChannelIndex)
                    {
                        return 1;
                    }
                    else
                    {
                        return string.Compare(a.Text, b.Text);
                    }
                }
                else if (DecoderManagerLeftSetting.NodeType.NodeDecoderChannelInfo == a.NodeType && DecoderManagerLeftSetting.NodeType.NodeDecoderChannelInfo == b.NodeType)
                {
                    if (a.ChannelIndex < b.ChannelIndex)
                    {
                        return -1;
                    }
                    else if (a.ChannelIndex > b.ChannelIndex)
                    {
                        return 1;
                    }
                    else
                    {
                        return string.Compare(a.Text, b.Text);
                    }
                }
                // Mixed pairs that no branch covers, such as an IP node against a channel node,
                // return 0. Their relative order is then left to the sort algorithm.
                return 0;
            }
        }
    }
}
