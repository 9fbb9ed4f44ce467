using System;
using System.Net;
using System.Runtime.Serialization;

namespace SelraRix
{
    /**
     * The indoor positioning server's HTTP side: a GET request, and the JSON messages of its maps,
     * device locations and subscriptions.
     */
    public class HTTPOperation
    {
        /// <summary>
        /// The response of a GET request accepting contentType; null when the server cannot be
        /// reached or answers with an error.
        /// </summary>
        public static HttpWebResponse CreateGetHttpResponse(string url, string contentType)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Accept = contentType;
                request.Timeout = 10000;
                return (HttpWebResponse)request.GetResponse();
            }
            catch (Exception e)
            {
                LogUtility.Logger.Error("HTTP GET " + url + ": " + e.Message);
                return null;
            }
        }

        [DataContract]
        public class ImageInfo
        {
            [DataMember]
            public string image_id { get; set; }
        }

        /// <summary>
        /// An indoor map: its image, where its origin lies from the image's centre (pixels) and its
        /// scale (map units per pixel).
        /// </summary>
        [DataContract]
        public class IndoorMap
        {
            [DataMember]
            public string sub_location_id { get; set; }

            [DataMember]
            public string name { get; set; }

            [DataMember]
            public ImageInfo image { get; set; }

            [DataMember]
            public float offset_x { get; set; }

            [DataMember]
            public float offset_y { get; set; }

            [DataMember]
            public double image_scale { get; set; }
        }

        [DataContract]
        public class SearchIndoorMapData
        {
            [DataMember]
            public int total { get; set; }

            [DataMember]
            public IndoorMap[] data { get; set; }
        }

        /// <summary>
        /// Where a device is on an indoor map (map units).
        /// </summary>
        [DataContract]
        public class DeviceMapLocation
        {
            [DataMember]
            public string dev_id { get; set; }

            [DataMember]
            public string sub_location_id { get; set; }

            [DataMember]
            public double x { get; set; }

            [DataMember]
            public double y { get; set; }
        }

        [DataContract]
        public class PayloadData
        {
            [DataMember]
            public string[] sub_loc_id_list { get; set; }
        }

        [DataContract]
        public class SubscribeMessage
        {
            [DataMember]
            public string method { get; set; }

            [DataMember]
            public PayloadData payload { get; set; }
        }

        [DataContract]
        public class ReportDeviceMapLocationData
        {
            [DataMember]
            public string method { get; set; }

            [DataMember]
            public DeviceMapLocation payload { get; set; }
        }
    }
}
