namespace SmartEyeManager.DecoderManager
{
    public partial class DecoderManagerLeftSetting
    {
        /// <summary>
        /// The node types DecoderNodeSort orders (TreeNodeDecoder.NodeType): decoder devices, their
        /// decoding channels and their display channels.
        /// </summary>
        public static class NodeType
        {
            public const int NodeDeviceIpInfo = (int)TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_DEVICE;
            public const int NodeDecoderChannelInfo = (int)TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_CHANNEL;
            public const int NodeDeviceChannelInfo = (int)TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DISPLAY_CHANNEL;
        }
    }
}
