/*
 * Models one PTZ unit of a device on the client: its cruise lines with their points, its preset
 * points, its port and protocol settings and its supported protocols. A PuPtz is built with its
 * owning Pu and an index, and each cruise line and preset keeps a back reference to its PuPtz.
 * PtzChannel links the unit to the owner's channel whose PTZ index matches.
 */
using System;
using System.Collections;
using SelraRix;
using SPDebugFacade;
using System.Windows.Forms;
using static SelraRix.CuSession;

namespace SelraRix
{
    #region Cruise structure definition
    public class PuCruisePoint
    {
        public int index;
        public int presetIdx;
        public int speed;
        public int duration;
    }

    public class PuCruiseLine
    {
        public int index;
        public String name;
        public ArrayList cruisePoints;

        public PuPtz parent = null;

        public PuCruiseLine(PuPtz parent, int lineIndex, String lineName)
        {
            this.parent = parent;
            index = lineIndex;
            name = lineName;
            cruisePoints = new ArrayList();
        }
    }

    public class PuPresetPoint
    {
        public PuPresetPoint(PuPtz parent, string name, int index)
        {
            this.parent = parent;
            this.name = name;
            this.index = index;
        }

        public string name;
        public int index;

        public PuPtz parent;
    }
    #endregion

    public class PuPtz
    {
        public class SupportProto
        {
            public int index;
            public int protocol;
        }

        /// <summary>
        /// Value for when no cruise line is active.
        /// </summary>
        public const int NO_ACTIVE_CRUISE_ID = -1;
        public int ptzIndex;
        public ArrayList cruiseLineArray;
        public PuCruiseLine currentCruise;
        public ArrayList presetArray;
        public ArrayList supportProtocol;

        public int address485;
        public int protocol;
        public int dataBit;
        public int stopBit;
        public int parity;
        public int baudRate;
        public int flowControl;
        public bool hasValue;

        public CuSession.Pu parent = null;

        /// <summary>
        /// All three lists start empty rather than null, so callers can enumerate them right after
        /// construction.
        /// </summary>
        public PuPtz(CuSession.Pu pu, int index)
        {
            parent = pu;
            ptzIndex = index;
            cruiseLineArray = new ArrayList();
            presetArray = new ArrayList();
            supportProtocol = new ArrayList();
        }

        public CuSession.Channel PtzChannel
        {
            get
            {
                // Linear scan over the owner's channel device list that returns the first entry
                // whose PTZIdx equals ptzIndex. It returns null when none matches, so callers must
                // check the result.
                for (int i = 0; i < parent.channel.deviceInfo.Count; i++)
                {
                    CuSession.Channel dev = (CuSession.Channel)parent.channel.deviceInfo[i];

                    if (dev.PTZIdx == ptzIndex)
                    {
                        return (CuSession.Channel)parent.channel.deviceInfo[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Turns a numeric index string into a display name one higher, so "0" gives PTZ1 and "2"
        /// gives PTZ3. int.Parse throws on text that is not a number.
        /// </summary>
        public static string DefaultName(string index)
        {
            return "PTZ" + (int.Parse(index) + 1);
        }
    }
}
