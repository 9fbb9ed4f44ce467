/*
 * Converts between managed strings and fixed-size or unmanaged NUL-terminated UTF-8 data, checks
 * and repairs time structures in place, computes great-circle distance, forwards INI reads and
 * writes, and turns numeric event, result, sub-method, FTP, record-type, media-direction and
 * recording error codes into text through MultiLanguage. Most converters find a language key
 * either with a switch or by subtracting the first value of a consecutive code block and indexing
 * a key array. Those arrays must therefore stay in step with the constant blocks declared later in
 * the class. The methods keep no state between calls; the only writable shared data are the static
 * product and update strings.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SmartMediaPlayer;

namespace SelraRix
{
    public partial class BVSDKAdapter
    {
        /// <summary>
        /// Kilometres. GetTwoLatLngDistance multiplies its central angle in radians by this value,
        /// so the product is a distance in km before it is scaled to metres.
        /// </summary>
        private const double EARTH_RADIUS = 6378.137;     //地球半径
        /// <summary>
        /// The *_DEFAULT names are compile-time constants, and C# copies a const's value into every
        /// assembly that reads it. Changing one here therefore reaches other assemblies only after
        /// they are rebuilt. The writable static fields further down start out with the same text.
        /// </summary>
        public const string PRODUCT_NAME_DEFAULT = "SelraRix";
        public const string COMPANY_NAME_DEFAULT = "BriviLio";
        /// <summary>
        /// These switches are strings, not bools; the value is the word itself, and the IS_ variant
        /// holds the same text.
        /// </summary>
        public const string SUPPOSR_AUTO_UPDATE_DEFAULT = "Support";
        public const string IS_SUPPOSR_AUTO_UPDATE_DEFAULT = "Support";
        /// <summary>
        /// Being a const false, any condition on it is settled when the reading code is compiled,
        /// and other assemblies keep the value they were built with.
        /// </summary>
        public const bool IS_ALLOW_NORMAL_USER_OPERATE_MANAGER = false;
        /// <summary>
        /// Starts and ends with '/', so UPDATE_DIR_DEFAULT + UPDATE_CONFIG_NAME concatenates into
        /// one path with a single slash before softwareInfo.xml.
        /// </summary>
        public const string UPDATE_DIR_DEFAULT = "/update/SelraRix/";
        public const string UPDATE_CONFIG_NAME = "softwareInfo.xml";
        /// <summary>
        /// Host and port are held in one string joined by a colon, the same shape SessionName
        /// builds from an ip and a port.
        /// </summary>
        public const string UPDATE_DOMAINNAME_DEFAULT = "updates.example:7780";
        /// <summary>
        /// Unlike the *_DEFAULT constants, these static fields are writable and shared by the whole
        /// process. Each starts as a literal equal to its default, and any assignment changes the
        /// value every later reader sees. No lock guards them.
        /// </summary>
        public static string PRODUCT_NAME = "SelraRix";
        public static string COMPANY_NAME = "BriviLio";
        public static string SUPPOSR_AUTO_UPDATE = "Support";
        public static string IS_SUPPOSR_AUTO_UPDATE = "Support";
        public static string UPDATE_DOMAIN = "updates.example:7780";
        public static string UPDATE_DIR = "/update/SelraRix/";
        #region 拷贝

        /// <summary>
        /// Makes an independent copy by serializing the object into memory and reading it back, so
        /// the copy shares no references with the source. Nothing is written to disk, and the whole
        /// object graph passes through the stream.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            // A null reference has nothing to serialize and is handed back as is. For a
            // non-nullable value type T this branch is never taken.
            if (obj == null)
            {
                return obj;
            }
            // The using block disposes the stream on every path, including when WriteObject or
            // ReadObject throws.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The serializer is built for obj.GetType(), not typeof(T), so a derived instance
                // held in a base-typed T comes back as the derived type. That runtime type must be
                // serializable by DataContractSerializer, otherwise WriteObject throws.
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                serializer.WriteObject(ms, obj);
                // WriteObject leaves the position at the end of the data. Rewinding to 0 is what
                // lets ReadObject see the whole object instead of an empty remainder.
                ms.Position = 0;
                // The cast holds because ReadObject recreates obj's own runtime type, which is T
                // or derives from it.
                return (T)serializer.ReadObject(ms);
            }
        }

        /// <summary>
        /// Decodes a fixed-size, NUL-padded UTF-8 buffer to a string. The whole array is decoded,
        /// then everything from the first '\0' on is dropped: {0x41, 0x42, 0x00, 0x43} gives "AB".
        /// A null, empty or one-byte array returns "" without decoding, so a single non-zero byte
        /// also yields "".
        /// </summary>
        public static string GetUtf8Byte(byte[] utf8)
        {
            if (utf8 == null || utf8.Length <= 1)
            {
                return "";
            }
            string strTmp = System.Text.Encoding.UTF8.GetString(utf8);
            // Split always yields at least one element, so [0] cannot fail. A buffer with no NUL
            // at all returns the complete decoded text.
            return strTmp.Split(new char[1] { '\0' })[0];
        }

        /// <summary>
        /// Fills a fresh NUL-terminated buffer of exactly byteLenth bytes with str's UTF-8 bytes.
        /// The array passed by ref is replaced, not written into, so the caller's old array is left
        /// as it was. With byteLenth 4, "abc" becomes 61 62 63 00. "abcdef" is cut to the same 61
        /// 62 63 00, since only byteLenth - 1 text bytes fit before the terminator. With byteLenth
        /// 8, "abc" becomes 61 62 63 00 followed by four zero bytes.
        /// </summary>
        public static void String2Utf8Byte(string str, ref byte[] utf8,int byteLenth)
        {
            byte[] utf8Tmp =  System.Text.Encoding.UTF8.GetBytes(str);
            // A new byte array starts all zero, which supplies the padding after the terminator
            // when the text is short.
            utf8 = new byte[byteLenth];
            // The bound is <= Length, one past the last text byte, so the final pass writes the
            // terminator when the text fits.
            for (int i = 0; i <= utf8Tmp.Length;i++ )
            {
                // Tested before the other branches, so when the text fills or overruns the buffer
                // the last slot gets 0 and the loop stops before indexing past byteLenth.
                if (i == byteLenth-1)
                {
                    utf8[i] = 0;
                    break;
                }
                else if (i == utf8Tmp.Length)
                {
                    utf8[i] = 0;
                }
                else
                {
                    utf8[i] = utf8Tmp[i];
                }
            }
        }

        /// <summary>
        /// Copies str as UTF-8 into a fresh block from Marshal.AllocHGlobal, one byte longer than
        /// the encoding, and ends it with a 0 byte to form a C-style string. The block is not freed
        /// here: whoever receives the pointer must release it with Marshal.FreeHGlobal, or it stays
        /// allocated. An empty string still yields a one-byte block holding only the terminator.
        /// </summary>
        public static IntPtr String2Utf8Intptr(string str)
        {
            byte[] utf8Tmp = System.Text.Encoding.UTF8.GetBytes(str);
            // The size follows the UTF-8 byte count, not the character count: "é" needs 2 bytes
            // plus 1 for the terminator, so 3 bytes.
            IntPtr ptr1 = System.Runtime.InteropServices.Marshal.AllocHGlobal(utf8Tmp.Length + 1);
            System.Runtime.InteropServices.Marshal.Copy(utf8Tmp, 0, ptr1, utf8Tmp.Length);
            // Offset Length is the byte just past the copied data. AllocHGlobal does not zero its
            // memory, so this write is what makes the string terminated.
            System.Runtime.InteropServices.Marshal.WriteByte(ptr1, utf8Tmp.Length, (byte)0);
            return ptr1;
        }

        /// <summary>
        /// 支持str为空返回IntPtr.Zero的转换Utf8,
        /// </summary>
        /// <param name="str">待转换的字符串,
        /// 为空返回IntPtr.Zero</param>
        /// <returns></returns>
        public static IntPtr String2Utf8IntptrV2(string str)
        {
            // Same copy as String2Utf8Intptr, except that empty text produces IntPtr.Zero. The
            // receiver then sees a null pointer rather than an empty string, and the caller has
            // nothing to free. Encoding.GetBytes throws ArgumentNullException for a null str, so
            // null never reaches the length check.
            byte[] utf8Tmp = System.Text.Encoding.UTF8.GetBytes(str);
            if (utf8Tmp.Length == 0)
            {
                // Returning before the allocation means this path creates no block that would need
                // freeing.
                return IntPtr.Zero;
            }
            IntPtr ptr1 = System.Runtime.InteropServices.Marshal.AllocHGlobal(utf8Tmp.Length + 1);
            System.Runtime.InteropServices.Marshal.Copy(utf8Tmp, 0, ptr1, utf8Tmp.Length);
            System.Runtime.InteropServices.Marshal.WriteByte(ptr1, utf8Tmp.Length, (byte)0);
            return ptr1;
        }

#endregion

        #region 字符转换

        /// <summary>
        /// GB2312编码转换成unicode编码格式
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string gb2312_utf8(string text)
        {
            //声明字符集
            System.Text.Encoding gb2312, utf8;
            //gb2312
            gb2312 = System.Text.Encoding.GetEncoding("gb2312");
            //utf8
            utf8 = System.Text.Encoding.GetEncoding("utf-8");

            // The source text is first encoded to GB2312 bytes, and this is the lossy step.
            // Characters GB2312 cannot encode are replaced by the encoding's fallback, '?' by
            // default.
            byte[] gb;
            byte[] unicode;

            //gb2312转为unicode
            gb = gb2312.GetBytes(text);
            // Converting those GB2312 bytes to UTF-8 and decoding them returns the characters the
            // first step kept. The round trip therefore yields the input with every non-GB2312
            // character replaced, while pure GB2312 text comes back unchanged. Both encodings are
            // looked up again on every call.
            unicode = System.Text.Encoding.Convert(gb2312, utf8, gb);
            // The result is an ordinary UTF-16 .NET string; the UTF-8 step changes nothing about
            // how it is stored, only which characters survived.
            return utf8.GetString(unicode);
        }

        /// <summary>
        /// unicode编码格式转换成GB2312编码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string utf8_gb2312(string text)
        {
            //声明字符集   
            System.Text.Encoding utf8, gb2312;
            //utf8   
            utf8 = System.Text.Encoding.GetEncoding("utf-8");
            //gb2312
            gb2312 = System.Text.Encoding.GetEncoding("gb2312");

            //用utf8编码的数据解码成gb2312编码的字符串
            byte[] unicode = utf8.GetBytes(text);
            // The reverse direction filters the same way. UTF-8 can hold every character,
            // Encoding.Convert substitutes for the ones GB2312 lacks, and the result is limited to
            // the GB2312 repertoire.
            byte[] gb = System.Text.Encoding.Convert(utf8, gb2312, unicode);

            // The returned value is again a UTF-16 string; only its character set has been
            // narrowed, so callers needing GB2312 bytes must encode it themselves.
            return gb2312.GetString(gb);
        }

        #endregion

        #region GARNEMEX_WallTime

        /// <summary>
        /// Checks each field of a GARNEMEX_WallTime and repairs invalid ones in place through ref.
        /// It returns false if any field had to change and true only when all were already in
        /// range. The caller's struct keeps the repaired values either way.
        /// </summary>
        public static bool WallTimeValidCheck(ref GARNEMEX_WallTime walltime)
        {
            // Starts true and can only turn false, so one bad field gives a false result, yet
            // every later field is still checked and repaired.
            bool bRet = true;
            if (walltime.iYear < 1 || walltime.iYear > 9999)
            {
                // Out-of-range years are replaced with the fixed value 2000, not clamped: both 0
                // and 10000 become 2000.
                walltime.iYear = 2000;
                bRet = false;
            }
            if (walltime.iMonth > 12 || walltime.iMonth <= 0)
            {
                // Month 0 and month 13 alike become 12, a replacement rather than a wrap.
                walltime.iMonth = 12;
                bRet = false;
            }
            if (walltime.iDay < 1 || walltime.iDay > 31)
            {
                // Day 0 or 32 becomes 10. The day is tested only against 1..31, not against the
                // month's length, so the 31st of a 30-day month passes unchanged.
                walltime.iDay = 10;
                bRet = false;
            }
            if (walltime.iHour >= 24)
            {
                // Hours are wrapped, not replaced: 25 % 24 is 1 and 48 % 24 is 0.
                walltime.iHour %= 24;
                bRet = false;
            }
            if (walltime.iMinute >= 60)
            {
                // Minutes are wrapped the same way, so 75 becomes 15; seconds below follow the
                // same rule.
                walltime.iMinute %= 60;
                bRet = false;
            }
            if (walltime.iSecond >= 60)
            {
                walltime.iSecond %= 60;
                bRet = false;
            }
            return bRet;
        }

        #endregion

        #region GARNEMEX_DayTimeSlice

        /// <summary>
        /// Repairs a daily time slice in place and reports whether it was already valid. First
        /// every begin and end component is wrapped into range, hours % 24 and minutes and seconds
        /// % 60, and each repair sets the result to false. Then the repaired begin and end are
        /// compared hour, minute, second in that order. An end earlier than the begin makes the
        /// result false but is not swapped or changed. Equal begin and end pass, so a zero-length
        /// slice returns true.
        /// </summary>
        public static bool DayTimeSliceValidCheck(ref GARNEMEX_DayTimeSlice oneDay)
        {
            bool bRet = true;
            if (oneDay.cHourBegin>23)
            {
                // The fields are bytes, so each value is widened to int for %, then narrowed back;
                // the remainder is below 24, so the cast cannot lose data. For 30 the stored hour
                // becomes 6.
                oneDay.cHourBegin = (byte)(((int)oneDay.cHourBegin)%24);
                bRet = false;
            }
            if (oneDay.cMinuteBegin > 59)
            {
                oneDay.cMinuteBegin = (byte)(((int)oneDay.cMinuteBegin) % 60);
                bRet = false;
            }
            if (oneDay.cSecondBegin > 59)
            {
                oneDay.cSecondBegin = (byte)(((int)oneDay.cSecondBegin) % 60);
                bRet = false;
            }
            if (oneDay.cHourEnd > 23)
            {
                oneDay.cHourEnd = (byte)(((int)oneDay.cHourEnd) % 24);
                bRet = false;
            }
            if (oneDay.cMinuteEnd > 59)
            {
                oneDay.cMinuteEnd = (byte)(((int)oneDay.cMinuteEnd) % 60);
                bRet = false;
            }
            if (oneDay.cSecondEnd > 59)
            {
                // Same wrap without the explicit int cast. byte % int is already computed in int,
                // so the result is identical.
                oneDay.cSecondEnd = (byte)(oneDay.cSecondEnd % 60);
                bRet = false;
            }
            // These order checks run after the wrapping above, so they compare repaired values. An
            // end of 25:00:00 is first wrapped to 01:00:00 and then fails here against a begin of
            // 02:00:00. A begin of 08:30:00 with an end of 08:29:59 passes the hour test and fails
            // the minute test, because 29 < 30.
            if (oneDay.cHourEnd < oneDay.cHourBegin)
            {
                bRet = false;
            }
            if ((oneDay.cHourEnd == oneDay.cHourBegin) && (oneDay.cMinuteEnd < oneDay.cMinuteBegin))
            {
                bRet = false;
            }
            // Seconds decide only when hours and minutes are equal: 08:30:10 to 08:30:05 is
            // rejected, and 08:30:10 to 08:30:10 is accepted.
            if ((oneDay.cHourEnd == oneDay.cHourBegin) && (oneDay.cMinuteEnd == oneDay.cMinuteBegin) && (oneDay.cSecondEnd < oneDay.cSecondBegin))
            {
                bRet = false;
            }
            return bRet;
        }

        #endregion

        #region 数学

        /// <summary>
        /// Degrees to radians: 180 gives π and 90 gives π/2. GetTwoLatLngDistance calls it for all
        /// four coordinates.
        /// </summary>
        private static double rad(double d)
        {
            return d * Math.PI / 180.0;
        }

        /// <summary>
        /// Great-circle distance by the haversine formula on a sphere of radius EARTH_RADIUS km,
        /// returned in metres rounded to 0.1 m. Arguments are in degrees, not in GARNEMEX_LAT_LNG_UNIT
        /// integers. Two points one degree of latitude apart on the same meridian give 2·asin(sin
        /// 0.5°) ≈ 0.0174533 rad, times 6378.137 ≈ 111.3195 km, so the result is 111319.5.
        /// </summary>
        public static double GetTwoLatLngDistance(double lat1, double lng1, double lat2, double lng2)
        {
            double radLat1 = rad(lat1);
            // radLng1 is set from lat2, the second point's latitude in radians. It is used as that
            // latitude in the difference below and in the second cosine term.
            double radLng1 = rad(lat2);

            double a = radLat1 - radLng1; //两点纬度之差
            double b = rad(lng1) - rad(lng2);//两点经度之差
            // Haversine: hav = sin²(Δlat/2) + cos lat1 · cos lat2 · sin²(Δlng/2), and the central
            // angle is 2·asin(√hav). The asin form keeps precision for short distances, where
            // forms based on acos of a value near 1 lose digits.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLng1) * Math.Pow(Math.Sin(b / 2), 2)));
            result = result * EARTH_RADIUS;
            //乘以1000换算成米，并留一位小数
            result = Math.Round(result * 10000) / 10;
            return result;
        }

        #endregion

        #region INI文件

        /// <summary>
        /// Passes every argument to VideoPlayerManagedLayer.ReadIniFile unchanged and in the same
        /// order. The value read ends up in buffer, and whatever that call returns is returned here
        /// with no check added.
        /// </summary>
        public static long ReadIniFile(string selection, string key, string defaultValue, string fileName, StringBuilder buffer, long bufferSize)
        {
            return VideoPlayerManagedLayer.ReadIniFile(selection, key, defaultValue, fileName, buffer, bufferSize);
        }

        /// <summary>
        /// The writing counterpart: the four strings are forwarded unchanged, and the int result is
        /// returned without interpretation.
        /// </summary>
        public static int WriteIniFile(string pSelection,string pKey,string pValue,string pFileName)
        {
            return VideoPlayerManagedLayer.WriteIniFile(pSelection, pKey, pValue, pFileName);
        }

        #endregion

        /// <summary>
        /// 转换文件名
        /// </summary>
        /// <param name="type">文件类型</param>
        /// <returns></returns>
        public static string ConvertEventType2String(int type)
        {
            // Maps one exact event type constant to a localized string by switch. Several keys
            // differ from those ConvertEvent2String looks up for the same code. LOWTEMPERATURE
            // uses "ALERM_LOW_TEMPERATURE" here but "EVENT_LOWTEMPERATURE" there, and INTOREGION
            // uses "AREA_IN" here, so the two methods read different language entries.
            switch (type)
            {
                // break leaves the switch, since C# does not allow falling into the next case.
                // Control then goes on to the final return after the switch.
                case GARNEMEX_EVENT_TYPE.NONE:
                    break;
                case GARNEMEX_EVENT_TYPE.DISKERROR:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_DISKERROR");
                    }
                case GARNEMEX_EVENT_TYPE.OUTOFDISKSPACE:
                    break;
                case GARNEMEX_EVENT_TYPE.FACE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_FACE");
                    }
                case GARNEMEX_EVENT_TYPE.VIDEOLOST:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_VIDEOLOST");
                    }
                case GARNEMEX_EVENT_TYPE.VIDEOMD:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_VIDEOMD");
                    }
                case GARNEMEX_EVENT_TYPE.VIDEOOCCLUSION:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_VIDEOOCCLUSION");
                    }
                case GARNEMEX_EVENT_TYPE.ALERTIN:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_ALERTIN");
                    }
                case GARNEMEX_EVENT_TYPE.PERIOD:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_PERIOD");
                    }
                case GARNEMEX_EVENT_TYPE.PUONLINE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_PUONLINE");
                    }
                case GARNEMEX_EVENT_TYPE.PUOFFLINE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_PUOFFLINE");
                    }
                // From here through HIGHVOLTAGE the keys come from the ALERM_ and AREA_ families
                // rather than EVENT_ names.
                case GARNEMEX_EVENT_TYPE.LOWTEMPERATURE:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_LOW_TEMPERATURE");
                    }
                case GARNEMEX_EVENT_TYPE.HIGHTEMPERATURE:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_HIGH_TEMPERATURE");
                    }
                case GARNEMEX_EVENT_TYPE.SLOWSPEED:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_LOW_VELOCITY");
                    }
                case GARNEMEX_EVENT_TYPE.OVERSPEED:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_HIGH_VELOCITY");
                    }
                case GARNEMEX_EVENT_TYPE.INTOREGION:
                    {
                        return MultiLanguage.ConvertDynamicString("AREA_IN");
                    }
                case GARNEMEX_EVENT_TYPE.OUTREGION:
                    {
                        return MultiLanguage.ConvertDynamicString("AREA_OUT");
                    }
                case GARNEMEX_EVENT_TYPE.LOWVOLTAGE:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_LOW_PRESSURE");
                    }
                case GARNEMEX_EVENT_TYPE.HIGHVOLTAGE:
                    {
                        return MultiLanguage.ConvertDynamicString("ALERM_HIGH_PRESSURE");
                    }
                case GARNEMEX_EVENT_TYPE.DEVICESTILL:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_DEVICESTILL");
                    }
                case GARNEMEX_EVENT_TYPE.DEVICEINVERTED:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_DEVICEINVERTED");
                    }
                case GARNEMEX_EVENT_TYPE.REMBATTERY:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_REMBATTERY");
                    }
                case GARNEMEX_EVENT_TYPE.DISASSEMBLE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_DISASSEMBLE");
                    }
                case GARNEMEX_EVENT_TYPE.LOWPOWER:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_LOWPOWER");
                    }
                case GARNEMEX_EVENT_TYPE.INTROUTE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_INTROUTE");
                    }
                case GARNEMEX_EVENT_TYPE.OUTROUTE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_OUTROUTE");
                    }
                // Each family of events starts at its own base, as in GARNEMEX_EVENT_TYPE: 0x1000
                // for device events, then 0x2000, 0x3000, 0x4000, 0x5000 and 0x10000000. Case
                // labels match exact values, so numbers in the gaps reach default.
                case GARNEMEX_EVENT_TYPE.NRUONLINE://0x2000
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_NRUONLINE");
                    }
                case GARNEMEX_EVENT_TYPE.NRUOFFLINE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_NRUOFFLINE");
                    }
                case GARNEMEX_EVENT_TYPE.VTDUONLINE://0x3000
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_VTDUONLINE");
                    }
                case GARNEMEX_EVENT_TYPE.VTDUOFFLINE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_VTDUOFFLINE");
                    }
                case GARNEMEX_EVENT_TYPE.CMSONLINE://0x4000
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_CMSONLINE");
                    }
                case GARNEMEX_EVENT_TYPE.CMSOFFLINE:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_CMSOFFLINE");
                    }
                case GARNEMEX_EVENT_TYPE.USERLOGIN://0x5000
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_USERLOGIN");
                    }
                case GARNEMEX_EVENT_TYPE.USERLOGOUT:
                    {
                        return MultiLanguage.ConvertDynamicString("EVENT_USERLOGOUT");
                    }
                case GARNEMEX_EVENT_TYPE.CUSTOM://0x10000000
                    {
                        // CUSTOM matches only the exact value 0x10000000 here, whereas
                        // ConvertEvent2String gives the custom text to every unmatched code.
                        return MultiLanguage.ConvertDynamicString("EVENT_CUSTOM");
                    }
                // Unlisted codes, DECONLINE and DECOFFLINE among them, end here with an empty
                // string rather than a localized unknown text.
                default:
                    {
                        return "";
                    }
            }
            // Reached only by the cases that break, NONE and OUTOFDISKSPACE, and gives them the
            // same "" as default.
            return "";
        }

        /// <summary>
        /// 转换事件码为字符串
        /// </summary>
        /// <param name="eventCode"></param>
        /// <returns></returns>
        public static string ConvertEvent2String(int eventCode)
        {
            // Finds the text by range instead of by exact case. Within each family the codes are
            // consecutive from the family's base, so code minus base indexes that family's key
            // array. The test on each branch keeps the index inside the array.
            if (eventCode == GARNEMEX_EVENT_TYPE.NONE)
            {
                // NONE (0) is shown as unknown here, while ConvertEventType2String returns "" for
                // it.
                return MultiLanguage.ConvertDynamicString("EVENT_UNKNOWN");
            }
            else if (eventCode == GARNEMEX_EVENT_TYPE.DISKERROR)
            {
                return MultiLanguage.ConvertDynamicString("EVENT_DISKERROR");
            }
            else if (eventCode == GARNEMEX_EVENT_TYPE.FACE)
            {
                return MultiLanguage.ConvertDynamicString("EVENT_FACE");
            }
            else if (eventCode >= GARNEMEX_EVENT_TYPE.VIDEOLOST && eventCode <= GARNEMEX_EVENT_TYPE.OUTROUTE)//0x1000
            {
                // The order must match GARNEMEX_EVENT_TYPE from VIDEOLOST (0x1000) to OUTROUTE
                // (0x1015), 22 entries. Adding a constant in that run needs a name inserted here
                // at the same offset.
                string[] eventDescEvent = 
                {
                     "EVENT_VIDEOLOST","EVENT_VIDEOMD","EVENT_VIDEOOCCLUSION","EVENT_ALERTIN",
                     "EVENT_PERIOD","EVENT_PUONLINE","EVENT_PUOFFLINE","EVENT_LOWTEMPERATURE",
                     "EVENT_HIGHTEMPERATURE","EVENT_SLOWSPEED","EVENT_OVERSPEED",
                     "EVENT_INTOREGION","EVENT_OUTREGION",
                     "EVENT_LOWVOLTAGE","EVENT_HIGHVOLTAGE",
                     "EVENT_DEVICESTILL","EVENT_DEVICEINVERTED","EVENT_REMBATTERY",
                     "EVENT_DISASSEMBLE","EVENT_LOWPOWER","EVENT_INTROUTE","EVENT_OUTROUTE"
                };
                // INTOREGION (0x100B) minus VIDEOLOST (0x1000) is 11, the twelfth name,
                // "EVENT_INTOREGION". OUTROUTE gives 21, the last one.
                return MultiLanguage.ConvertDynamicString(eventDescEvent[eventCode - GARNEMEX_EVENT_TYPE.VIDEOLOST]);
            }
            else if (eventCode >= GARNEMEX_EVENT_TYPE.NRUONLINE && eventCode <= GARNEMEX_EVENT_TYPE.NRUOFFLINE)//0x2000
            {
                // Each server family uses base for online and base + 1 for offline, so a two-entry
                // array covers it. NRUOFFLINE (0x2001) minus NRUONLINE gives index 1,
                // "EVENT_NRUOFFLINE". The VTDU, CMS and user arrays below follow the same rule.
                string[] eventDescEvent = 
                {
                    "EVENT_NRUONLINE","EVENT_NRUOFFLINE",
                };
                return MultiLanguage.ConvertDynamicString(eventDescEvent[eventCode - GARNEMEX_EVENT_TYPE.NRUONLINE]);
            }
            else if (eventCode >= GARNEMEX_EVENT_TYPE.VTDUONLINE && eventCode <= GARNEMEX_EVENT_TYPE.VTDUOFFLINE)//0x3000
            {
                string[] eventDescEvent = 
                {
                    "EVENT_VTDUONLINE","EVENT_VTDUOFFLINE",
                };
                return MultiLanguage.ConvertDynamicString(eventDescEvent[eventCode - GARNEMEX_EVENT_TYPE.VTDUONLINE]);
            }
            else if (eventCode >= GARNEMEX_EVENT_TYPE.CMSONLINE && eventCode <= GARNEMEX_EVENT_TYPE.CMSOFFLINE)//0x4000
            {
                string[] eventDescEvent = 
                {
                    "EVENT_CMSONLINE","EVENT_CMSOFFLINE",
                };
                return MultiLanguage.ConvertDynamicString(eventDescEvent[eventCode - GARNEMEX_EVENT_TYPE.CMSONLINE]);
            }
            else if (eventCode >= GARNEMEX_EVENT_TYPE.USERLOGIN && eventCode <= GARNEMEX_EVENT_TYPE.USERLOGOUT)//0x5000
            {
                // USERLOGIN and USERLOGOUT are the last pair handled by range. DECONLINE (0x6000)
                // and DECOFFLINE pass this test and fall into the custom branch.
                string[] eventDescEvent = 
                {
                    "EVENT_USERLOGIN","EVENT_USERLOGOUT",
                };
                return MultiLanguage.ConvertDynamicString(eventDescEvent[eventCode - GARNEMEX_EVENT_TYPE.USERLOGIN]);
            }
            else
            {
                // Catch-all: every code not matched above gets the custom text, large or small.
                // This includes OUTOFDISKSPACE, the DEC events and the actual CUSTOM value
                // 0x10000000.
                return MultiLanguage.ConvertDynamicString("EVENT_CUSTOM");
            }
        }

        /// <summary>
        /// 生成ip+端口名
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static string SessionName(string ip,int port)
        {
            // Joins ip and port with a colon. The int is written in decimal by string
            // concatenation, so port 80 contributes ":80". Neither argument is checked, and a null
            // ip concatenates as an empty string.
            return ip + ":" + port;
        }

        #region result

        /// <summary>
        /// Result codes are signed ints. 0 and small positives are the success variants listed
        /// here, and the GARNEMEX_RESULT_E errors are negative, starting at 0xFFFF0000 (-65536).
        /// </summary>
        public const int GARNEMEX_RESULT_S_OK = 0;
        public const int GARNEMEX_RESULT_S_IGNORE = 1;
        public const int GARNEMEX_RESULT_S_CONTINUE = 3;

        /// <summary>
        /// Turns a result into control flow: any value other than exactly S_OK leaves through an
        /// exception. SUCCEEDED, by contrast, accepts every value &gt;= 0.
        /// </summary>
        public static void FAILED(int result)
        {
            if (result != GARNEMEX_RESULT_S_OK)
            {
                // Marshal.GetExceptionForHR reads the code as an HRESULT. Only that exception's
                // Message is kept, wrapped in a plain Exception, so callers cannot catch by the
                // mapped exception type.
                throw new Exception(System.Runtime.InteropServices.Marshal.GetExceptionForHR(result).Message);
            }
        }

        /// <summary>
        /// Any non-negative result counts as success, including S_IGNORE (1) and S_CONTINUE (3).
        /// Every GARNEMEX_RESULT_E code is negative and fails. This is the same sign rule as the
        /// COM SUCCEEDED macro.
        /// </summary>
        public static bool SUCCEEDED(int result)
        {
            if (result >= GARNEMEX_RESULT_S_OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查是否是真
        /// </summary>
        /// <param name="result">检查值</param>
        /// <returns>boolean值</returns>
        public static bool IsTRUE(int result)
        {
            // Any non-zero value is true, so UNSUPPORT (-1) also tests true; only 0 is false.
            if (result != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pairs the first code of a contiguous error block with that block's names in code order.
        /// ConvertResultToString reads a name as sDesc[result - iErrorCode].
        /// </summary>
        private struct _ErrorDesc
        {
            public int iErrorCode;
            public string[] sDesc;
        }
        /// <summary>
        /// 28 names, covering FAILED (0xFFFF0000) through MAXRETRIES (0xFFFF001B). Position i
        /// belongs to code 0xFFFF0000 + i, which is why the decimal side comments climb by one from
        /// -65536.
        /// </summary>
        private static string[] resultName = 
        {
                "RESULT_E_FAILED",             //-65536
                "RESULT_E_INVALIDARG",         //-65535,
                "RESULT_E_UNSUPPORTED",		//-65534,
                "RESULT_E_ALLOCMEMFAILED",		//-65533,
                "RESULT_E_MEMALIGNMENT",		//-65532,
                "RESULT_E_NOTFOUND",		//-65531,
                "RESULT_E_NOTALLOWED",		//-65530,
                "RESULT_E_IO",			//-65529,
                "RESULT_E_EOF",		//-65528,
                "RESULT_E_INVALIDDATA",		//-65527,
                "RESULT_E_NOTIMPL",		//-65526,
                "RESULT_E_BUSY",		//-65525,
                "RESULT_E_INUSE",		//-65524,
                "RESULT_E_BADREQUEST",		//-65523,
                "RESULT_E_AUTHORIZE_FAILED",	//-65522,
                "RESULT_E_BADSTATE",		//-65521,
                "RESULT_E_NOTINITILIZED",		//-65520,
                "RESULT_E_FATALERROR",		//-65519,
                "RESULT_E_OUTOFSPACE",		//-65518,
                "RESULT_E_DISCONNECTED",		//-65517,
                "RESULT_E_TIMEOUT",		//-65516,
                "RESULT_E_CONNECTFAILED",		//-65515,
                "RESULT_E_ABORTED",		//-65514,
                "RESULT_E_THRAEDCONTEXT",		//-65513,
                "RESULT_E_UNAVAILABLE",		//-65512,
                "RESULT_E_ALREADYEXIST",		//-65511,
                "RESULT_E_SEVERINTERNAL",		//-65510,
                "RESULT_E_MAXRETRIES",	//-65509,
        };

        /// <summary>
        /// Names for the AAA block, which starts at AAA_OBJECTNOTFOUND (0xFFFF1000 = -61440);
        /// VTDU_NONE at -61439 is position 1.
        /// </summary>
        private static string[] resultNameAAA =
        {
                "RESULT_E_AAA_OBJECTNOTFOUND",		//-61440,
                "RESULT_E_VTDU_NONE",		//-61439,
        };

        /// <summary>
        /// Turns a result code into localized text. The table's blocks are tried in order, and the
        /// first one where result minus its base is below its length supplies a name. For scene
        /// ON_OPEN_CHANNEL the lookup key gets a suffix, and failing lookups fall back first to the
        /// plain name, then to RESULT_E_UNKNOWN. A code found in no block returns the RESULT_S_OK
        /// text. That includes 0 and every positive success code.
        /// </summary>
        public static string ConvertResultToString(int result, EScenes scene = EScenes.COMMON)
        {
            // Built on every call. Each entry refers to the shared static name array, which is not
            // copied.
            _ErrorDesc[] stErrorDescTable = 
            {
                new _ErrorDesc { iErrorCode = GARNEMEX_RESULT_E.FAILED, sDesc =   resultName},

                new _ErrorDesc { iErrorCode = GARNEMEX_RESULT_E.AAA_OBJECTNOTFOUND, sDesc = resultNameAAA},

            };

            // bTmp records whether a name was found. strDesc keeps the bare name, so the fallback
            // lookup can still use it after a scene suffix has been added.
            bool bTmp = false;
            string strDesc = "";
            string strMultiLanguage = "";

            // TIMEOUT is -65516, and -65516 - (-65536) = 20 < 28, so the first block matches with
            // resultName[20], "RESULT_E_TIMEOUT". VTDU_NONE (-61439) gives 4097 against the first
            // block, then 1 against the AAA block, which yields "RESULT_E_VTDU_NONE". S_IGNORE (1)
            // gives 65537 and 61441, matches neither and ends as RESULT_S_OK.
            for (int i = 0; i < stErrorDescTable.Length; i++)
            {
                // The subtraction is also the array index, so each name array must stay in the
                // same order as the constants in GARNEMEX_RESULT_E, with no gaps.
                if ((result - stErrorDescTable[i].iErrorCode) < stErrorDescTable[i].sDesc.Length)
                {
                    try
                    {
                        strDesc = stErrorDescTable[i].sDesc[result - stErrorDescTable[i].iErrorCode];
                        bTmp = true;
                    }
                    catch
                    {

                    }
                    // Stops at the first block whose length test passed, whether or not reading
                    // the name succeeded; later blocks are not tried.
                    break;
                }
            }

            if (bTmp)
            {
                // Only ON_OPEN_CHANNEL changes the key. COMMON and any other scene use the bare
                // name.
                switch (scene)
                {
                    case EScenes.ON_OPEN_CHANNEL:
                        {
                            // Enum.GetName yields the member name, so the key becomes for example
                            // "RESULT_E_TIMEOUT_ON_OPEN_CHANNEL". Renaming that enum member
                            // changes which language entry is looked up.
                            strMultiLanguage = strDesc + "_" + Enum.GetName(typeof(EScenes), scene);
                        } break;

                    default:
                        {
                            strMultiLanguage = strDesc;
                        } break;
                }

                // Each attempt passes the key twice, as the key and as the last argument. The
                // nested catches give three tries in order: scene key, plain name, then
                // RESULT_E_UNKNOWN. The third try is not guarded, so an exception from it leaves
                // the method.
                try
                {
                    return MultiLanguage.ConvertString("String", strMultiLanguage, strMultiLanguage);
                }
                catch
                {
                    try
                    {
                        return MultiLanguage.ConvertString("String", strDesc, strDesc);
                    }
                    catch (System.Exception)
                    {
                        return MultiLanguage.ConvertString("String", "RESULT_E_UNKNOWN", "RESULT_E_UNKNOWN");
                    }
                }


            }
            else
            {
                // Reached when no block claimed the code, so every success value is shown with the
                // RESULT_S_OK text.
                return MultiLanguage.ConvertString("String", "RESULT_S_OK", "RESULT_S_OK");
            }
        }

        #endregion

        #region GARNEMEX_SUBMETHOD

        /// <summary>
        /// 转换消息类别
        /// </summary>
        /// <param name="subMethod">消息类别</param>
        /// <returns></returns>
        public static string ConvertSubMethodToString(int subMethod,EDifVideoAudio dif=EDifVideoAudio.UNKOWN)
        {
            // Each array below holds the language keys for one consecutive run of
            // GARNEMEX_SUBMETHOD values, and the int that follows it holds the run's first value.
            // All arrays are rebuilt on every call.
            string[] subMethodDescCommon = 
            {
                "METHOD_UNKNOWN",
                "METHOD_CUSTOM",
            };
            // The common run starts at 0: 0 is the unknown method and 1 the custom one.
            int subMethodDescCommonIndex = 0;

            string[] subMethodDescBroadCast =
            {
                "METHOD_GETPULIST",
                "METHOD_GETBROADCASTSTATUS",
                "METHOD_PU_GPSDATA",
                "METHOD_PU_STORAGE_MEDIA",
                "METHOD_PU_GROUPLIST",
                "METHOD_PU_GROUPINFO",
                "METHOD_PU_UPDATESTATUS"                
            };
            // PU_LIST (16) to PU_UPDATESTATUS (22), seven values. PU_RECORDSTATUS (28) is not part
            // of this run.
            int subMethodDescBroadCastIndex = GARNEMEX_SUBMETHOD.PU_LIST;

            string[] subMethodDescUser = 
            {
                "METHOD_USER_GROUPLIST",                
                "METHOD_USER_GROUPINFO",
                "METHOD_USER_USERLIST",
                "METHOD_USER_USERINFO",
                "METHOD_USER_ONLINE",
                "METHOD_USER_ONLINEINFO",
            };
            // USER_GROUPLIST (0x1000) to USER_ONLINEINFO (0x1005). USER_CMP (0x1006) is one past
            // the end of this array.
            int subMethodDescUserIndex = GARNEMEX_SUBMETHOD.USER_GROUPLIST;

            string[] subMethodDescNru = 
            {
                "METHOD_NRU_LIST",                
                "METHOD_NRU_SCHEDULE_LIST",
                "METHOD_NRU_SCHEDULE_GET",
            };
            // NRU list queries from 0x1400; the three entries end at NRU_SCHEDULE_GET (0x1402).
            int subMethodDescNruIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_LIST;

            string[] subMethodDescConf = 
            {                
                 "METHOD_CONF_LIST",                
                 "METHOD_CONF_INFO",
            };
            // Only CONF_LIST and CONF_INFO; CONF_DEL_LIST (0x1602) is one past this array's end.
            int subMethodDescConfIndex = GARNEMEX_SUBMETHOD.CONF_LIST;

            string[] subMethodDescLinkAction = 
            {
                "METHOD_LINKACTION_LIST",                
                "METHOD_LINKACTION_GET",
            };
            int subMethodDescLinkActionIndex = GARNEMEX_SUBMETHOD.LINKACTION_LIST;

            string[] subMethodDescSearch =
            {
                "METHOD_SEARCH_LIST",
            };
            // A one-entry run, so only the exact value 0x1800 matches.
            int subMethodDescSearchIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_SEARCH_LIST;

            string[] subMethodDescRegion =
            {
                "METHOD_REGION_LIST",                
                "METHOD_REGION_GET",
                "METHOD_ROUTEPATH_LIST",
                "GARNEMEX_SUBMETHOD_ROUTEPATH_GET",
                "GARNEMEX_SUBMETHOD_ROUTEPLAN_GET",
            };
            // REGION_LIST (0x1900) to ROUTEPLAN_GET (0x1904). Position 2 is REGION_ROUTELIST,
            // whose key is METHOD_ROUTEPATH_LIST.
            int subMethodDescRegionIndex = GARNEMEX_SUBMETHOD.REGION_LIST;

            string[] subMethodDescPU = 
            {
                "METHOD_PU_DEVICEINFO",
                "METHOD_PU_CHANNELINFO",
                "METHOD_PU_DEVICETIME",
                "METHOD_PU_SERVERS",
                "METHOD_PU_ETHERNET",
                "METHOD_PU_WIFI",
                "METHOD_PU_RADIONETWORK",
                "METHOD_PU_PTZATTR",
                "METHOD_PU_ENCODERCHANNEL",
                "METHOD_PU_VIDEOIN",
                "METHOD_PU_AUDIOIN",
                "METHOD_PU_AUDIOOUT",
                "METHOD_PU_ALERTIN",
                "METHOD_PU_ALERTOUT",
                "METHOD_PU_SERIALPORT",
                "METHOD_PU_GPS",
                "METHOD_PU_STORAGE_SCHEDULE",
                "METHOD_PU_STORAGE_RULE",
                "METHOD_PU_STORAGE_FORMAT",
                "METHOD_PU_ONLINECONTROL",
                "METHOD_PU_SNAPSHOTPARAM",
                "METHOD_PU_POWER",
                "METHOD_PU_GPSSPEEDLIMIT",
                "METHOD_PU_CARINFO",
                "METHOD_PU_BLUETOOTH",
                "METHOD_PU_VIDEOIN_CMOS",
                "METHOD_PU_ZFYINFO",
                "METHOD_PU_MISCHARDWARE",
            };
            // 28 keys, covering PU_DEVICEINFO (0x00010000) through PU_MISCHARDWARE (0x0001001B).
            int subMethodDescPUIndex = GARNEMEX_SUBMETHOD.PU_DEVICEINFO;

            string[] subMethodDescNRU = 
            {
                "METHOD_NRU_INFO",
            };
            // A single entry, for NRU_INFO (0x00011000).
            int subMethodDescNRUIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_INFO;

            string[] subMethodDescConfParam = 
            {

                "METHOD_CONF_PARTICIPATOR_VOLUME",
                "METHOD_CONF_BASEINFO",
                "METHOD_CONF_DEFAULT",
            };
            // CONF_PARTICIPATOR_VOLUME (0x11200) to CONF_DEFAULT (0x11202).
            int subMethodDescConfParamIndex = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_VOLUME;

            string[] subMethodDescControl = 
            {
                "METHOD_PU_REBOOT",
                "METHOD_PU_DELETE",
                "METHOD_PU_SHUTDOWN",
                "METHOD_PU_SAVECONFIG",
                "METHOD_PU_PTZCONTROL",
                "METHOD_PU_PUTOFFLINE",
                "METHOD_PU_MANUALRECORD",
                "METHOD_PU_SNAPSHOT",
                "METHOD_PU_UPDATE",
                "METHOD_PU_ADDGROUP",
                "METHOD_PU_MODGROUP",
                "METHOD_PU_DELGROUP",
                "METHOD_PU_OPENDIALOG",
                "METHOD_PU_SYNCHRONIZATION",
            };
            // PU_REBOOT (0x20000) to PU_SYNCHRONIZATION (0x2000D), 14 keys. Position 8 is
            // PU_UPGRADE, whose key is METHOD_PU_UPDATE.
            int subMethodDescControlIndex = GARNEMEX_SUBMETHOD.PU_REBOOT;

            string[] subMethodDescUserControl = 
            {
                "METHOD_USER_ADDGROUP",
                "METHOD_USER_MODGROUP",
                "METHOD_USER_DELGROUP",
                "METHOD_USER_ADDUSER",
                "METHOD_USER_MODUSER",
                "METHOD_USER_DELUSER",
                "METHOD_USER_MOD_PASSWORD",
                "METHOD_USER_KICKOUT",
            };
            // USER_ADDGROUP (0x22000) to USER_KICKOUT (0x22007), eight keys; position 6 is
            // USER_MODPASSWD.
            int subMethodDescUserControlIndex = GARNEMEX_SUBMETHOD.USER_ADDGROUP;

            string[] subMethodDescNruControl = 
            {
                "METHOD_NRU_DELETE",
                "METHOD_NRU_SCHEDULE_SET",
                "METHOD_NRU_SCHEDULE_DEL",
                "METHOD_NRU_MANUALRECORD",
            };
            // NRU control codes from 0x22400 to NRU_MANUALRECORD (0x22403).
            int subMethodDescNruControlIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_DELETE;

            string[] subMethodDescConfControl = 
            {
                "METHOD_CONF_CREATE",
                "METHOD_CONF_DELETE",
                "METHOD_CONF_START",
                "METHOD_CONF_STOP",
                "METHOD_CONF_PARTICIPATOR_ADD",
                "METHOD_CONF_PARTICIPATOR_REMOVE",
                "METHOD_CONF_PARTICIPATOR_MODIFY",
                "METHOD_CONF_PARTICIPATOR_INVITE_SPEAK",
                "METHOD_CONF_PARTICIPATOR_TERMINATE_SPEAK",
                "METHOD_CONF_PARTICIPATOR_JOIN",
                "METHOD_CONF_PARTICIPATOR_EXIT",
                "METHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK",
                "METHOD_CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK",
                "METHOD_CONF_PARTICIPATOR_LEAVE",
                "METHOD_CONF_PARTICIPATOR_RETURN",
                "METHOD_CONF_PARTICIPATOR_INFO",
                "METHOD_CONF_VISITOR_JOIN",
                "METHOD_CONF_PARTICIPATOR_INVITE_JOIN",
                "METHOD_CONF_PARTICIPATOR_KICKOUT",
            };
            // CONF_CREATE (0x22600) to CONF_PARTICIPATOR_KICKOUT (0x22612), 19 keys. IM_MSG
            // (0x22620) lies outside this run.
            int subMethodDescConfControlIndex = GARNEMEX_SUBMETHOD.CONF_CREATE;

            string[] subMethodDescLinkActionControl = 
            {
                "METHOD_LINKACTION_ADD",
                "METHOD_LINKACTION_SET",
                "METHOD_LINKACTION_DEL",
                "METHOD_EVENT_PROCESS",
            };
            // LINKACTION_ADD (0x22700) through EVENT_PROCESS (0x22703).
            int subMethodDescLinkActionControlIndex = GARNEMEX_SUBMETHOD.LINKACTION_ADD;

            string[] subMethodDescRegionControl = 
            {
                "METHOD_REGION_ADD",
                "METHOD_REGION_SET",
                "METHOD_REGION_DEL",
                "METHOD_ROUTEPATH_ADD",
                "METHOD_ROUTEPATH_SET",
                "METHOD_ROUTEPATH_DEL",
                "METHOD_ROUTEPLAN_ADD",
                "METHOD_ROUTEPLAN_SET",
                "METHOD_ROUTEPLAN_DEL",
            };
            // Region, route path and route plan edits from REGION_ADD (0x22900) to ROUTEPLAN_DEL
            // (0x22908), nine keys.
            int subMethodDescRegionControlIndex = GARNEMEX_SUBMETHOD.REGION_ADD;

            string[] subMethodDescControlBackListInfo = 
            {
                "METHOD_BWLIST_INFO_GET",
                "METHOD_BWLIST_GET"
            };
            // BWLIST_INFO_GET (0x2200) and BWLIST_GET (0x2201).
            int subMethodDescControlBackListInfoIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_BWLIST_INFO_GET;

            string[] subMethodDescControlBackListControl = 
            {
                "METHOD_BWLIST_INFO_SET",
                "METHOD_BWLIST_ADD",
                "METHOD_BWLIST_DEL"
            };
            // BWLIST_INFO_SET (0x23100) to BWLIST_DEL (0x23102).
            int subMethodDescControlBackListControlIndex = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_BWLIST_INFO_SET;

            string[] subMethodDescVoiceCall =
            {
                "METHOD_USR_SEND_VOICECMD",
            };
            // The base is GARNEMEX_METHOD_USR_SEND_VOICECMD, referenced without the
            // GARNEMEX_SUBMETHOD prefix used by the other bases. Only that single value matches.
            int subMethodDescVoiceCallIndex = GARNEMEX_METHOD_USR_SEND_VOICECMD;

            // The ranges are tested in order and the first match wins. Each range is [base, base +
            // array length), and the text is the array entry at subMethod - base. For example,
            // PU_DEVICEINFO + 2 (0x00010002) maps to "METHOD_PU_DEVICETIME". When a constant is
            // added to GARNEMEX_SUBMETHOD, its name must go at the matching position in its array, or
            // later entries shift.
            if (subMethod >= subMethodDescCommonIndex && subMethod < subMethodDescCommonIndex + subMethodDescCommon.Length)
            {
                // The index is always valid here, because the test bounds subMethod to [base, base
                // + Length) before it is subtracted.
                return MultiLanguage.ConvertDynamicString(subMethodDescCommon[subMethod - subMethodDescCommonIndex]);
            }
            else if (subMethod >= subMethodDescBroadCastIndex && subMethod < subMethodDescBroadCastIndex + subMethodDescBroadCast.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescBroadCast[subMethod - subMethodDescBroadCastIndex]);
            }
            else if (subMethod >= subMethodDescUserIndex && subMethod < subMethodDescUserIndex + subMethodDescUser.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescUser[subMethod - subMethodDescUserIndex]);
            }
            else if (subMethod >= subMethodDescPUIndex && subMethod < subMethodDescPUIndex + subMethodDescPU.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescPU[subMethod - subMethodDescPUIndex]);
            }
            else if (subMethod >= subMethodDescConfParamIndex && subMethod < subMethodDescConfParamIndex + subMethodDescConfParam.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescConfParam[subMethod - subMethodDescConfParamIndex]);
            }
            else if (subMethod >= subMethodDescControlIndex && subMethod < subMethodDescControlIndex + subMethodDescControl.Length)
            {
                // PU_SNAPSHOT has a second text. When dif is BVREMOTECAPTURE, also named
                // EVsdkSaveNruCaptureFile, the NRU snapshot key replaces the array entry. Any
                // other dif reaches the array.
                if ((subMethod == GARNEMEX_SUBMETHOD.PU_SNAPSHOT) && (dif == EDifVideoAudio.BVREMOTECAPTURE))
                {
                    return MultiLanguage.ConvertDynamicString("METHOD_NRU_SNAPSHOT");
                }
                // Likewise PU_MANUALRECORD reads as a device sound recording when dif is
                // PU_REMOTE_SOUND_RECORD, whose aliases include eDVA_3rdSDK.
                if ((subMethod == GARNEMEX_SUBMETHOD.PU_MANUALRECORD) && (dif == EDifVideoAudio.PU_REMOTE_SOUND_RECORD))
                {
                    return MultiLanguage.ConvertDynamicString("METHOD_PU_MANUALSOUND");
                }
                return MultiLanguage.ConvertDynamicString(subMethodDescControl[subMethod - subMethodDescControlIndex]);
            }
            else if (subMethod >= subMethodDescUserControlIndex && subMethod < subMethodDescUserControlIndex + subMethodDescUserControl.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescUserControl[subMethod - subMethodDescUserControlIndex]);
            }
            else if (subMethod >= subMethodDescConfControlIndex && subMethod < subMethodDescConfControlIndex + subMethodDescConfControl.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescConfControl[subMethod - subMethodDescConfControlIndex]);
            }
            else if (subMethod >= subMethodDescNruIndex && subMethod < subMethodDescNruIndex + subMethodDescNru.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescNru[subMethod - subMethodDescNruIndex]);
            }
            else if (subMethod >= subMethodDescNRUIndex && subMethod < subMethodDescNRUIndex + subMethodDescNRU.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescNRU[subMethod - subMethodDescNRUIndex]);
            }
            else if (subMethod >= subMethodDescNruControlIndex && subMethod < subMethodDescNruControlIndex + subMethodDescNruControl.Length)
            {
                // For the NRU manual record, BVREMOTERECORD switches to the NRU sound-record key;
                // its aliases EDifVideoAudio_OnlyAudio and eDVA_3rdSight do the same.
                if ((subMethod == GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_MANUALRECORD) && (dif == EDifVideoAudio.BVREMOTERECORD))
                {
                    return MultiLanguage.ConvertDynamicString("METHOD_NRU_MANUALSOUND");
                }
                return MultiLanguage.ConvertDynamicString(subMethodDescNruControl[subMethod - subMethodDescNruControlIndex]);
            }
            else if (subMethod >= subMethodDescConfIndex && subMethod < subMethodDescConfIndex + subMethodDescConf.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescConf[subMethod - subMethodDescConfIndex]);
            }
            else if (subMethod >= subMethodDescLinkActionIndex && subMethod < subMethodDescLinkActionIndex + subMethodDescLinkAction.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescLinkAction[subMethod - subMethodDescLinkActionIndex]);
            }
            else if (subMethod >= subMethodDescSearchIndex && subMethod < subMethodDescSearchIndex + subMethodDescSearch.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescSearch[subMethod - subMethodDescSearchIndex]);
            }
            else if (subMethod >= subMethodDescRegionIndex && subMethod < subMethodDescRegionIndex + subMethodDescRegion.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescRegion[subMethod - subMethodDescRegionIndex]);
            }
            else if (subMethod >= subMethodDescLinkActionControlIndex && subMethod < subMethodDescLinkActionControlIndex + subMethodDescLinkActionControl.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescLinkActionControl[subMethod - subMethodDescLinkActionControlIndex]);
            }
            else if (subMethod >= subMethodDescRegionControlIndex && subMethod < subMethodDescRegionControlIndex + subMethodDescRegionControl.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescRegionControl[subMethod - subMethodDescRegionControlIndex]);
            }
            else if (subMethod >= subMethodDescControlBackListInfoIndex && subMethod < subMethodDescControlBackListInfoIndex + subMethodDescControlBackListInfo.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescControlBackListInfo[subMethod - subMethodDescControlBackListInfoIndex]);
            }
            else if (subMethod >= subMethodDescControlBackListControlIndex && subMethod < subMethodDescControlBackListControlIndex + subMethodDescControlBackListControl.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescControlBackListControl[subMethod - subMethodDescControlBackListControlIndex]);
            }
            else if (subMethod >= subMethodDescVoiceCallIndex && subMethod < subMethodDescVoiceCallIndex + subMethodDescVoiceCall.Length)
            {
                return MultiLanguage.ConvertDynamicString(subMethodDescVoiceCall[subMethod - subMethodDescVoiceCallIndex]);
            }
            // No run matched. The localized unknown text is returned with the raw value appended
            // in decimal inside parentheses, so a value v gives the unknown text followed by
            // "(v)".
            return MultiLanguage.ConvertDynamicString("METHOD_UNKNOWN") + "(" + subMethod.ToString() + ")";
        }
        #endregion

        #region ftp

        /// <summary>
        /// Switches on the seven FTP method codes 1 to 7. Any other value,
        /// GARNEMEX_FTP_METHOD_DOWNLOAD (0x0B) among them, gets the unknown method text. Unlike
        /// ConvertSubMethodToString, the number is not appended.
        /// </summary>
        public static string ConvertFtpMethod2String(int method)
        {
            switch (method)
            {
                case GARNEMEX_FTP_METHOD_SEARCH_RECORDFILE:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_SEARCH_RECORDFILE");
                    }
                case GARNEMEX_FTP_METHOD_SEARCH_FILE:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_SEARCH_FILE");
                    }
                case GARNEMEX_FTP_METHOD_DEL_RECORDFILE:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_DEL_RECORDFILE");
                    }
                case GARNEMEX_FTP_METHOD_DEL_FILE:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_DEL_FILE");
                    }
                case GARNEMEX_FTP_METHOD_CD:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_CD");
                    }
                case GARNEMEX_FTP_METHOD_PWD:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_PWD");
                    }
                case GARNEMEX_FTP_METHOD_MKD:
                    {
                        return MultiLanguage.ConvertDynamicString("METHOD_MKD");
                    }
                default:
                     {
                         return MultiLanguage.ConvertDynamicString("METHOD_UNKNOWN");
                     }
            }
        }

        #endregion

        /// <summary>
        /// 微秒转换成时间
        /// </summary>
        /// <param name="tick">微秒为单位的时间</param>
        /// <returns>返回时间</returns>
        public static DateTime getDateTimeFromMicroSecond(Int64 tick)
        {
            // The Unix epoch, created with DateTimeKind.Unspecified. tick counts microseconds and
            // a DateTime tick is 100 ns, so tick * 10 converts the units: 1,500,000 µs becomes
            // 15,000,000 ticks, 1.5 s after the epoch.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
            // The literal 10 has the same value as SAV_TIME_BASE_TO_TICKS. Building the TimeSpan
            // from ticks keeps the full microsecond precision.
            TimeSpan toNow = new TimeSpan( tick*10 );
            dtStart = dtStart.Add(toNow);

            //---时区加上调秒数

            System.TimeZone zone = System.TimeZone.CurrentTimeZone;

            // TimeZone.ToLocalTime treats a value whose kind is not Local as UTC. The sum is
            // therefore read as UTC and shifted by the machine's zone offset for that instant,
            // daylight saving included.
            dtStart = zone.ToLocalTime(dtStart);
            return dtStart;
        }

        /// <summary>
        /// Builds text from a GARNEMEX_STORAGE_RECORDTYPE bit mask. 0 gets the NONE text. Otherwise
        /// each set bit from MANUAL (bit 0) to DOWNLOAD (bit 5) appends its text in that fixed
        /// order, with no separator, so 0x05 gives the MANUAL text followed by the ONALARM text.
        /// VIDEOCALL (bit 6) and higher bits add nothing, and a mask holding only such bits returns
        /// "".
        /// </summary>
        public static string GetRecordReason(int iType)
        {
            if (iType == GARNEMEX_STORAGE_RECORDTYPE_NONE)
            {
                return MultiLanguage.ConvertDynamicString("RECORDTYPE_NONE");
            }
            string strReason = "";
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_MANUAL) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_MANUAL");
            }
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_ONTIME) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_ONTIME");
            }
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_ONALARM) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_ONALARM");
            }
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_AUTOSAVE) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_AUTOSAVE");
            }
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_UPLOAD) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_UPLOAD");
            }
            if ((iType & GARNEMEX_STORAGE_RECORDTYPE_DOWNLOAD) != 0)
            {
                strReason += MultiLanguage.ConvertDynamicString("RECORDTYPE_DOWNLOAD");
            }
            return strReason;
        }
        /// <summary>
        /// 存储检索结果
        /// </summary>
        public enum StorageFileType
        {
            /// <summary>
            /// 所有
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_ALL = 0,
            /// <summary>
            /// 录制文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_RECORD = 1,
            /// <summary>
            /// 截图文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_CAPTURE = 2,
            /// <summary>
            /// GPS文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_GPS = 4,
            /// <summary>
            /// 音频文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_AUDIO = 8,
            /// <summary>
            /// 日志文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_LOG = 16,
            /// <summary>
            /// 固件升级文件
            /// </summary>
            GARNEMEX_STORAGE_FILE_TYPE_FIRMWARE = 256,
        }

        /// <summary>
        /// 存储文件类型
        /// </summary>
        public class GARNEMEX_STORAGE_FILE_TYPE
        {
            /// <summary>
            /// Same values as StorageFileType, member for member, but as plain ints. The non-zero
            /// ones are single bits, so file types can be OR-ed into one mask. ALL is 0, not the OR
            /// of the others.
            /// </summary>
            public const int ALL = 0;
            public const int RECORD = 1;
            public const int CAPTURE = 2;
            public const int GPS = 4;
            public const int AUDIO = 8;
            public const int LOG = 16;
            public const int FIRMWARE = 256;
        }
        /// <summary>
        /// 查找方式
        /// </summary>
        public enum GARNEMEX_SEARCH_OP_IMMSG
        {
            /// <summary>
            /// 模糊匹配
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_SR_STRICT = 0x0000,
            /// <summary>
            /// 精确匹配
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_SR_EACH = 0x0001,
            /// <summary>
            /// 会议p2p
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_CONF_P2P = 0x0000,
            /// <summary>
            /// P2P
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_P2P = 0x0010,
            /// <summary>
            /// 会议
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_CONF = 0x0020,
            /// <summary>
            /// 按时间查询
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_TIME = 0x0000,
            /// <summary>
            /// 按id查询
            /// </summary>
            GARNEMEX_SEARCH_OP_IMMSG_ID = 0x0040,

        }
        /// <summary>
        /// 检索方式
        /// </summary>
        public enum GARNEMEX_SEARCH_TYPE
        {
            /// <summary>
            /// 未知
            /// </summary>
            GARNEMEX_SEARCH_TYPE_UNKNOWN = 0,
            /// <summary>
            /// 文件
            /// </summary>
            GARNEMEX_SEARCH_TYPE_FILE = 1,
            /// <summary>
            /// CU登录
            /// </summary>
            GARNEMEX_SEARCH_TYPE_LOG_CU_LOGIN = 2,
            /// <summary>
            /// PU登录
            /// </summary>
            GARNEMEX_SEARCH_TYPE_LOG_PU_LOGIN = 3,
            /// <summary>
            /// 操作日志
            /// </summary>
            GARNEMEX_SEARCH_TYPE_LOG_OPERATE = 4,
            /// <summary>
            /// 对话日志
            /// </summary>
            GARNEMEX_SEARCH_TYPE_LOG_DIALOG = 5,
            /// <summary>
            /// 视频列表
            /// </summary>
            GARNEMEX_SEARCH_TYPE_PULIST = 6,
            /// <summary>
            /// 事件
            /// </summary>
            GARNEMEX_SEARCH_TYPE_EVENT = 7,
            /// <summary>
            /// 用户列表
            /// </summary>
            GARNEMEX_SEARCH_TYPE_USERLIST = 8,
            /// <summary>
            /// 消息内容
            /// </summary>
            GARNEMEX_SEARCH_TYPE_IM_MSG = 9,
            /// <summary>
            ///  解说认证列表
            /// </summary>
            GARNEMEX_SEARCH_TYPE_UALIST = 10,
            // The manager's names for the log searches; a channel log is the dialog log.
            SEARCH_CU_LOGIN_LOG = 2, GARNEMEX_SEARCH_CU_LOGIN_LOG = 2, SEARCH_PU_LOGIN_LOG = 3, GARNEMEX_SEARCH_PU_LOGIN_LOG = 3, GARNEMEX_SEARCH_PULOGIN = 3,
            /// <summary>
            /// Several names share the values 2 to 5, so Enum.ToString or Enum.GetName on such a
            /// value may return any of them. Compare values, not names; a switch can list only one
            /// name per value.
            /// </summary>
            SEARCH_OPERATE_LOG = 4, GARNEMEX_SEARCH_OPERATE_LOG = 4, SEARCH_CHANNEL_LOG = 5, GARNEMEX_SEARCH_DIALOG_LOG = 5,
        }
        /// <summary>
        /// 节目类型
        /// </summary>
        public enum GARNEMEX_POLICETYPE
        {
            /// <summary>
            /// 状态未知
            /// </summary>
            GARNEMEX_POLICETYPE_UNKNOWN = 0,
            /// <summary>
            /// An alias of UNKNOWN, so it is 0. The implicit numbering that follows continues from
            /// it, giving TRAFFIC 1, TOURIST 2 and PATROL 3.
            /// </summary>
            GARNEMEX_POLICETYPE_NULL = GARNEMEX_POLICETYPE_UNKNOWN,
            /// <summary>
            /// 交管
            /// </summary>
            GARNEMEX_POLICETYPE_TRAFFIC,
            /// <summary>
            /// 旅游
            /// </summary>
            GARNEMEX_POLICETYPE_TOURIST,
            /// <summary>
            /// 巡逻
            /// </summary>
            GARNEMEX_POLICETYPE_PATROL,
        }

        /// <summary>
        /// 方法类型
        /// </summary>
        public enum GARNEMEX_METHOD_TYPE
        {
            /// <summary>
            /// 未知类型
            /// </summary>
            GARNEMEX_METHOD_UNKNOWN = 0x00000000,
            /// <summary>
            /// 查询
            /// </summary>
            GARNEMEX_METHOD_QUERY = 0x00000001,
            /// <summary>
            /// 控制
            /// </summary>
            GARNEMEX_METHOD_CONTROL = 0x00000002,
            /// <summary>
            /// 订阅
            /// </summary>
            GARNEMEX_METHOD_SUBSCRIBE = 0x00000003,
            /// <summary>
            /// CsharpI的自定义类型
            /// </summary>
            GARNEMEX_METHOD_CSHARP_CUSTOM = 0x0007FFFF,
            /// <summary>
            /// 保留类型
            /// </summary>
            GARNEMEX_METHOD_RESERVED = 0x00080000,
            /// <summary>
            /// 注册
            /// </summary>
            GARNEMEX_METHOD_REGISTER = 0x00080001,
            /// <summary>
            /// 通知
            /// </summary>
            GARNEMEX_METHOD_NOTIFY = 0x00080002,
            /// <summary>
            /// 心跳
            /// </summary>
            GARNEMEX_METHOD_KEEPALIVE = 0x00080003,
            /// <summary>
            /// 消息发送请求
            /// </summary>
            GARNEMEX_METHOD_INVITE = 0x00080004,
            /// <summary>
            /// 打洞
            /// </summary>
            GARNEMEX_METHOD_HOLEPUNCH = 0x00080005,
            /// <summary>
            /// 挂断
            /// </summary>
            GARNEMEX_METHOD_BYE = 0x00080006,
            /// <summary>
            /// 确认应答
            /// </summary>
            GARNEMEX_METHOD_ACK = 0x00080007,
        };

        #region GARNEMEX_SUBMETHOD
        /// <summary>
        /// Bit flags. E_AUDIO 0x2A is A_PTS 0x02 | A_DEC 0x08 | A_RENDER 0x20, and E_VIDEO 0x1D4 is
        /// V_PTS 0x04 | V_DEC 0x10 | V_RENDER 0x40 | V_KEY 0x80 | V_LOAST 0x100. E_ALL 0x1FE is the
        /// union of both. ONLINE (bit 0) is outside E_ALL, so status &amp; E_ALL tests only the
        /// error bits. OFFLINE is 0 and can only be tested by equality.
        /// </summary>
        public enum GARNEMEX_DIALOG_STATUS
        {
            /// <summary>
            /// 离线
            /// </summary>
            GARNEMEX_DIALOG_STATUS_OFFLINE = 0x00000000,
            /// <summary>
            /// 在线
            /// </summary>
            GARNEMEX_DIALOG_STATUS_ONLINE = 0x00000001,
            /// <summary>
            /// 音频编码器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_A_PTS = 0x00000002,
            /// <summary>
            /// 视频编码器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_V_PTS = 0x00000004,
            /// <summary>
            /// 音频解码器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_A_DEC = 0x00000008,
            /// <summary>
            /// 视频解码器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_V_DEC = 0x00000010,
            /// <summary>
            /// 音频渲染器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_A_RENDER = 0x00000020,
            /// <summary>
            /// 视频渲染器状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_V_RENDER = 0x00000040,
            /// <summary>
            /// 收到关键帧状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_V_KEY = 0x00000080,
            /// <summary>
            /// 丢包状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_V_LOAST = 0x00000100,
            /// <summary>
            /// 音频状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_AUDIO = 0x0000002A,
            /// <summary>
            /// 视频状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_VIDEO = 0x000001D4,
            /// <summary>
            /// 所有错误状态
            /// </summary>
            GARNEMEX_DIALOG_STATUS_E_ALL = 0x000001FE,
        };
        /// <summary>
        /// Sub-method codes grouped by range. Values below 0x10000 are list and get queries,
        /// 0x0001xxxx items that are read or set, 0x0002xxxx control actions and 0x0003xxxx
        /// notifications, while SET (-1) and GET (-2) are negative markers.
        /// ConvertSubMethodToString maps each consecutive run by its offset from the first value. A
        /// new constant must therefore extend its run at the end, or that method's array must be
        /// shifted to match.
        /// </summary>
        public class GARNEMEX_SUBMETHOD
        {
            /// <summary>
            /// 设置类方法
            /// </summary>
            public const int SET = (-1);
            /// <summary>
            /// 获取类方法
            /// </summary>
            public const int GET = (-2);

            /// <summary>
            /// PU列表
            /// </summary>
            public const int PU_LIST = 16;
            /// <summary>
            /// PU宣告状态
            /// </summary>
            public const int PU_BROADCASTSTATUS = 17;
            /// <summary>
            /// PU GPS数据
            /// </summary>
            public const int PU_GPSDATA = 18;
            /// <summary>
            /// PU存储介质信息
            /// </summary>
            public const int PU_STORAGE_MEDIA = 19;
            /// <summary>
            /// PU分组列表
            /// </summary>
            public const int PU_GROUPLIST = 20;
            /// <summary>
            /// PU分组信息
            /// </summary>
            public const int PU_GROUPINFO = 21;
            /// <summary>
            /// 更新状态
            /// </summary>
            public const int PU_UPDATESTATUS = 22;
            /// <summary>
            /// PU录制状态
            /// </summary>
            public const int PU_RECORDSTATUS = 28;

            #region  PU设备属性
            /// <summary>
            /// 获取/设置 PU设备信息
            /// </summary>
            public const int PU_DEVICEINFO = 0x00010000;
            /// <summary>
            /// 获取/设置 PU通道信息
            /// </summary>
            public const int PU_CHANNELINFO = 0x00010001;
            /// <summary>
            /// 获取/设置 PU设备时间
            /// </summary>
            public const int PU_DEVICETIME = 0x00010002;
            /// <summary>
            /// 获取/设置 PU服务器设置
            /// </summary>
            public const int PU_SERVERS = 0x00010003;
            /// <summary>
            /// 获取/设置 PU网络设置
            /// </summary>
            public const int PU_ETHERNET = 0x00010004;
            /// <summary>
            /// 获取/设置 PU无线网络设置
            /// </summary>
            public const int PU_WIFI = 0x00010005;
            /// <summary>
            /// 获取/设置 PU移动网络设置
            /// </summary>
            public const int PU_RADIONETWORK = 0x00010006;
            /// <summary>
            /// 获取/设置 PU云台属性设置
            /// </summary>
            public const int PU_PTZATTR = 0x00010007;

            /// <summary>
            /// 获取/设置 PU编码通道信息
            /// </summary>
            public const int PU_ENCODERCHANNEL = 0x00010008;
            /// <summary>
            /// 获取/设置 PU视频输入设置
            /// </summary>
            public const int PU_VIDEOIN = 0x00010009;
            /// <summary>
            /// 获取/设置 PU音频输入设置
            /// </summary>
            public const int PU_AUDIOIN = 0x0001000A;
            /// <summary>
            /// 获取/设置 PU音频输出设置
            /// </summary>
            public const int PU_AUDIOOUT = 0x0001000B;
            /// <summary>
            /// 获取/设置 PU告警输入设置
            /// </summary>
            public const int PU_ALERTIN = 0x0001000C;
            /// <summary>
            /// 获取/设置 PU告警输出设置
            /// </summary>
            public const int PU_ALERTOUT = 0x0001000D;
            /// <summary>
            /// 获取/设置 PU串口设置
            /// </summary>
            public const int PU_SERIALPORT = 0x0001000E;

            /// <summary>
            /// 获取/设置 PU GPS参数设置
            /// </summary>
            public const int PU_GPS = 0x0001000F;
            /// <summary>
            /// 获取/设置 PU存储时间表
            /// </summary>
            public const int PU_STORAGE_SCHEDULE = 0x00010010;
            /// <summary>
            /// 获取/设置 PU存储规则
            /// </summary>
            public const int PU_STORAGE_RULE = 0x00010011;
            /// <summary>
            /// 格式化 PU存储设备
            /// </summary>
            public const int PU_STORAGE_FORMAT = 0x00010012;

            /// <summary>
            /// 获取/设置 PU在线方式
            /// </summary>
            public const int PU_ONLINECONTROL = 0x00010013;
            /// <summary>
            /// 获取/设置 PU轮巡参数
            /// </summary>
            public const int PU_SNAPSHOTPARAM = 0x00010014;
            /// <summary>
            /// 获取/设置 PU电源参数
            /// </summary>
            public const int PU_POWER = 0x00010015;
            /// <summary>
            /// 获取/设置 PU GPS超速告警参数
            /// </summary>
            public const int PU_GPSSPEEDLIMIT = 0x00010016;
            /// <summary>
            /// 获取/设置 PU车辆相关信息
            /// </summary>
            public const int PU_CARINFO = 0x00010017;
            /// <summary>
            /// 获取/设置 PU 蓝牙信息
            /// </summary>
            public const int PU_BLUETOOTH = 0x00010018;
            /// <summary>
            /// 获取/设置 PU CMOS采集卡信息
            /// </summary>
            public const int PU_VIDEOIN_CMOS = 0x00010019;
            /// <summary>
            /// 获取/设置 PU执法仪配置信息
            /// </summary>
            public const int PU_ZFYINFO = 0x0001001A;
            /// <summary>
            /// 获取/设置 PU  杂项硬件信息
            /// </summary>
            public const int PU_MISCHARDWARE = 0x0001001B;//设置此方法时，传出参数为BVCU_PUCFG_MiscHardware
            #endregion


            #region 用户管理相关

            /// <summary>
            /// 获取用户组列表
            /// </summary>
            public const int USER_GROUPLIST = 0x00001000;
            /// <summary>
            /// 获取用户组信息
            /// </summary>
            public const int USER_GROUPINFO = 0x00001001;
            /// <summary>
            /// 获取用户列表,包括用户组内的用户列表及用户组下属用户组内的用户列表
            /// </summary>
            public const int USER_USERLIST = 0x00001002;
            /// <summary>
            /// 获取用户信息
            /// </summary>
            public const int USER_USERINFO = 0x00001003;
            /// <summary>
            /// 获取在线用户
            /// </summary>
            public const int USER_ONLINE = 0x00001004;
            /// <summary>
            /// 获取在线用户详细信息
            /// </summary>
            public const int USER_ONLINEINFO = 0x00001005;
            /// <summary>
            /// 修改密码
            /// </summary>
            public const int USER_CMP = 0x00001006;
            #endregion

            #region  PU控制类方法
            /// <summary>
            /// 重启
            /// </summary>
            public const int PU_REBOOT = 0x00020000;
            /// <summary>
            /// 删除
            /// </summary>
            public const int PU_DELETE = 0x00020001;
            /// <summary>
            /// 关机
            /// </summary>
            public const int PU_SHUTDOWN = 0x00020002;
            /// <summary>
            /// 保存
            /// </summary>
            public const int PU_SAVECONFIG = 0x00020003;
            /// <summary>
            /// 云镜控制
            /// </summary>
            public const int PU_PTZCONTROL = 0x00020004;
            /// <summary>
            /// 强制下线
            /// </summary>
            public const int PU_PUTOFFLINE = 0x00020005;
            /// <summary>
            /// 开始手动录像
            /// </summary>
            public const int PU_MANUALRECORD = 0x00020006;
            /// <summary>
            /// 手动抓拍
            /// </summary>
            public const int PU_SNAPSHOT = 0x00020007;
            /// <summary>
            /// 升级
            /// </summary>
            public const int PU_UPGRADE = 0x00020008;
            /// <summary>
            /// 添加分组
            /// </summary>
            public const int PU_ADDGROUP = 0x00020009;
            /// <summary>
            /// 修改分组
            /// </summary>
            public const int PU_MODGROUP = 0x0002000A;
            /// <summary>
            /// 删除分组
            /// </summary>
            public const int PU_DELGROUP = 0x0002000B;
            /// <summary>
            /// 打开PU对话框
            /// </summary>
            public const int PU_OPENDIALOG = 0x0002000C;
            /// <summary>
            /// 同步校时
            /// </summary>
            public const int PU_SYNCHRONIZATION = 0x0002000D;
            #endregion

            #region 用户管理相关

            /// <summary>
            /// 添加用户组
            /// </summary>
            public const int USER_ADDGROUP = 0x00022000;
            /// <summary>
            /// 修改用户组
            /// </summary>
            public const int USER_MODGROUP = 0x00022001;
            /// <summary>
            /// 删除用户组
            /// </summary>
            public const int USER_DELGROUP = 0x00022002;
            /// <summary>
            /// 添加用户
            /// </summary>
            public const int USER_ADDUSER = 0x00022003;
            /// <summary>
            /// 修改用户信息
            /// </summary>
            public const int USER_MODUSER = 0x00022004;
            /// <summary>
            /// 删除用户
            /// </summary>
            public const int USER_DELUSER = 0x00022005;
            /// <summary>
            /// 修改密码
            /// </summary>
            public const int USER_MODPASSWD = 0x00022006;
            /// <summary>
            /// 踢出用户在线
            /// </summary>
            public const int USER_KICKOUT = 0x00022007;
            #endregion

            #region 会议管理

            /// <summary>
            /// 获取会议列表
            /// </summary>
            public const int CONF_LIST = 0x00001600;
            /// <summary>
            /// 获取会议信息
            /// </summary>
            public const int CONF_INFO = 0x00001601;
            /// <summary>
            /// 获取已删除会议列表
            /// </summary>
            public const int CONF_DEL_LIST = 0x00001602;
            /// <summary>
            /// 获取参会者音量方法
            /// </summary>
            public const int CONF_PARTICIPATOR_VOLUME = 0x00011200;
            /// <summary>
            /// 获取会议信息
            /// </summary>
            public const int CONF_BASEINFO = 0x00011201;
            /// <summary>
            /// 获取默认会议信息
            /// </summary>
            public const int CONF_DEFAULT = 0x00011202;
            /// <summary>
            /// 创建会议
            /// </summary>
            public const int CONF_CREATE = 0x00022600;
            /// <summary>
            /// 删除会议
            /// </summary>
            public const int CONF_DELETE = 0x00022601;
            /// <summary>
            /// 启动会议
            /// </summary>
            public const int CONF_START = 0x00022602;
            /// <summary>
            /// 结束会议
            /// </summary>
            public const int CONF_STOP = 0x00022603;
            /// <summary>
            /// 添加参会者
            /// </summary>
            public const int CONF_PARTICIPATOR_ADD = 0x00022604;
            /// <summary>
            /// 删除参会者
            /// </summary>
            public const int CONF_PARTICIPATOR_REMOVE = 0x00022605;
            /// <summary>
            /// 修改参会者信息
            /// </summary>
            public const int CONF_PARTICIPATOR_MODIFY = 0x00022606;
            /// <summary>
            /// 邀请参会者发言
            /// </summary>
            public const int CONF_PARTICIPATOR_INVITE_SPEAK = 0x00022607;
            /// <summary>
            /// 终止参会者发言
            /// </summary>
            public const int CONF_PARTICIPATOR_TERMINATE_SPEAK = 0x00022608;
            /// <summary>
            /// 参会者加入
            /// </summary>
            public const int CONF_PARTICIPATOR_JOIN = 0x00022609;
            /// <summary>
            /// 参会者退出
            /// </summary>
            public const int CONF_PARTICIPATOR_EXIT = 0x0002260a;
            /// <summary>
            /// 参会者申请发言
            /// </summary>
            public const int CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK = 0x0002260b;
            /// <summary>
            /// 参会者申请结束发言
            /// </summary>
            public const int CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK = 0x0002260c;
            /// <summary>
            /// 参会者离开会议
            /// </summary>
            public const int CONF_PARTICIPATOR_LEAVE = 0x0002260D;
            /// <summary>
            /// 参会者返回会议
            /// </summary>
            public const int CONF_PARTICIPATOR_RETURN = 0x0002260E;
            /// <summary>
            /// 参会者信息修改通知
            /// </summary>
            public const int CONF_PARTICIPATOR_INFO = 0x0002260F;
            /// <summary>
            /// 访问者加入会议
            /// </summary>
            public const int CONF_VISITOR_JOIN = 0x00022610;
            /// <summary>
            /// 邀请参会者加入
            /// </summary>
            public const int CONF_PARTICIPATOR_INVITE_JOIN = 0x00022611;
            /// <summary>
            /// 踢出参会者
            /// </summary>
            public const int CONF_PARTICIPATOR_KICKOUT = 0x00022612;
            /// <summary>
            /// 发送消息
            /// </summary>
            public const int IM_MSG = 0x00022620;
            #endregion

            #region 事件联动

            /// <summary>
            /// 获取联动策略列表
            /// </summary>
            public const int LINKACTION_LIST = 0x00001700;
            /// <summary>
            /// 获取联动
            /// </summary>
            public const int LINKACTION_GET = 0x00001701;
            /// <summary>
            /// 添加联动策略
            /// </summary>
            public const int LINKACTION_ADD = 0x00022700;
            /// <summary>
            /// 修改联动策略
            /// </summary>
            public const int LINKACTION_SET = 0x00022701;
            /// <summary>
            /// 删除联动策略
            /// </summary>
            public const int LINKACTION_DEL = 0x00022702;
            /// <summary>
            /// 处理告警
            /// </summary>
            public const int EVENT_PROCESS = 0x00022703;
            #endregion

            #region VTDU服务器

            /// <summary>
            /// 获取VTDU列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_VTDU_LIST = 0x00001300;
            /// <summary>
            /// 获取VTDU信息
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_VTDU_INFO = 0x00010F00;
            #endregion

            #region CMS服务器

            /// <summary>
            /// 获取cms信息
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_CMS_BASEINFO = 0x00002100;
            /// <summary>
            /// 获取cms对话列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_CMS_DIALOGINFO = 0x00002101;
            /// <summary>
            /// 获取cms系统时间
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_CMS_TIME = 0x00002102;
            #endregion

            #region CMS黑白名单方法
            /// <summary>
            /// 获取黑白名单开关状态
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_BWLIST_INFO_GET = 0x00002200;
            /// <summary>
            /// 获取黑白名单列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_BWLIST_GET = 0x00002201;
            /// <summary>
            /// 设置黑白名单开关状态
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_BWLIST_INFO_SET = 0x00023100;
            /// <summary>
            /// 增加黑白名单列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_BWLIST_ADD = 0x00023101;
            /// <summary>
            /// 删除黑白名单列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_BWLIST_DEL = 0x00023102;
            #endregion

            #region NRU录音盒方法
            /// <summary>
            /// 获取NRU列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_LIST = 0x00001400;
            /// <summary>
            /// 获取NRU录像计划列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_SCHEDULE_LIST = 0x00001401;
            /// <summary>
            /// 获取NRU录像计划
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_SCHEDULE_GET = 0x00001402;

            /// <summary>
            /// 获取NRU信息
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_INFO = 0x00011000;

            /// <summary>
            /// 删除PU设备
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_DELETE = 0x00022400;
            /// <summary>
            /// 设置NRU录像计划方法
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_SCHEDULE_SET = 0x00022401;
            /// <summary>
            /// 清除NRU录像计划
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_SCHEDULE_DEL = 0x00022402;
            /// <summary>
            /// 手动开始/停止录像
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_NRU_MANUALRECORD = 0x00022403;
            #endregion

            #region 联动策略

            /// <summary>
            /// 获取双向语音呼叫列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_SEARCH_LIST = 0x00001800;

            #endregion
            #region 区域与电子围栏
            /// <summary>
            /// 获取区域列表
            /// </summary>
            public const int REGION_LIST = 0x00001900;
            /// <summary>
            /// 获取区域
            /// </summary>
            public const int REGION_GET = 0x00001901;
            /// <summary>
            /// 获取路线列表
            /// </summary>
            public const int REGION_ROUTELIST = 0x00001902;

            /// <summary>
            ///   获取路线段坐标点
            /// </summary>
            public const int ROUTEPATH_GET = 0x00001903;
            /// <summary>
            /// 获取路线规划
            /// </summary>
            public const int ROUTEPLAN_GET = 0x00001904;

            /// <summary>
            /// 添加区域
            /// </summary>
            public const int REGION_ADD = 0x00022900;
            /// <summary>
            /// 修改区域
            /// </summary>
            public const int REGION_SET = 0x00022901;
            /// <summary>
            /// 删除区域
            /// </summary>
            public const int REGION_DEL = 0x00022902;

            /// <summary>
            /// 增加路线段
            /// </summary>
            public const int ROUTEPATH_ADD = 0x00022903;
            /// <summary>
            /// 设置路线段信息
            /// </summary>
            public const int ROUTEPATH_SET = 0x00022904;
            /// <summary>
            /// 删除路线段
            /// </summary>
            public const int ROUTEPATH_DEL = 0x00022905;

            /// <summary>
            ///  增加路线规划
            /// </summary>
            public const int ROUTEPLAN_ADD = 0x00022906;
            /// <summary>
            /// 修改路线规划
            /// </summary>
            public const int ROUTEPLAN_SET = 0x00022907;
            /// <summary>
            /// 删除路线规划
            /// </summary>
            public const int ROUTEPLAN_DEL = 0x00022908;

            #endregion
            /// <summary>
            /// 执行联动
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_LINKACTION_NOTIFY = 0x00030000;
            /// <summary>
            /// 发送事件上报
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_EVENT_NOTIFY = 0x00030001;
            /// <summary>
            /// 获取解码终端列表
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_DEC_LIST = 0x00001500;
            /// <summary>
            /// 获取指定解码终端的信息
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_DEC_DEVICEINFO = 0x00011100;
            /// <summary>
            /// 获取/设置 指定解码终端的设置项
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_DEC_OPTIONS = 0x00011101;
            /// <summary>
            /// 获取/设置 指定解码终端的解码设置项
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_DEC_DECODER = 0x00011102;
            /// <summary>
            /// 获取/设置 指定解码终端的显示设置项
            /// </summary>
            public const int GARNEMEX_SUBMETHOD_DEC_DISPLAY = 0x00011103;
        }

        #endregion

        #region CMS黑白名单

        /// <summary>
        /// PU is 1 and CU follows implicitly as 2. 0 has no name, so a zeroed field matches
        /// neither.
        /// </summary>
        public enum GARNEMEX_CMSCFG_BWLIST_OBJTYPE
        {
            PU = 1,
            CU
        }

        /// <summary>
        /// A count of list entries, 128, not a byte length.
        /// </summary>
        public const int GARNEMEX_CMSCFG_MAX_BWLIST_COUNT = 128;
        #endregion

        #region 抓拍叠加条件

        /// <summary>
        /// 抓拍叠加条件
        /// </summary>
        public class GARNEMEX_PUCFG_SNAPSHOTPARAM_OVERLAY
        {
            /// <summary>
            /// 时间
            /// </summary>
            public const int TIME = 1;
            /// <summary>
            /// 文字
            /// </summary>
            public const int TEXT = 2;
            /// <summary>
            /// GPS信息
            /// </summary>
            public const int GPS = 4;
            /// <summary>
            /// 告警
            /// </summary>
            public const int ALARM = 8;
            /// <summary>
            /// 名称
            /// </summary>
            public const int NAME = 16;
        }
        #endregion

        #region 视频时间水印上渊

        /// <summary>
        /// 视频时间水印上渊
        /// </summary>
        public class GARNEMEX_PUCFG_ENCODERPARAM_OVERRLAY
        {
            /// <summary>
            /// 时间
            /// </summary>
            public const int TIME = 1;
            /// <summary>
            /// 文字
            /// </summary>
            public const int TEXT = 2;
            /// <summary>
            /// GPS信息
            /// </summary>
            public const int GPS = 4;
            /// <summary>
            /// 告警
            /// </summary>
            public const int ALARM = 8;
            /// <summary>
            /// 名称
            /// </summary>
            public const int NAME = 16;
        }
        #endregion

        #region GARNEMEX_SUBMETHOD_EXTERNAL

        /// <summary>
        /// 执行联动动作类型
        /// </summary>
        public class GARNEMEX_EVENT_ACTION_TYPE
        {
            /// <summary>
            /// 不执行任何动作
            /// </summary>
            public const int NONE = (0);
            /// <summary>
            /// 显示下行消息
            /// </summary>
            public const int SHOWMSG = (1);
            /// <summary>
            /// 强制录像
            /// </summary>
            public const int PURECORD = (0x1000);
            /// <summary>
            /// 报警输出
            /// </summary>
            public const int ALERTOUT = (0x1001);
            /// <summary>
            /// 抓拍
            /// </summary>
            public const int SNAPSHOT = (0x1002);
            /// <summary>
            /// 云镜转动
            /// </summary>
            public const int PTZ = (0x1003);
            /// <summary>
            /// 音频输出
            /// </summary>
            public const int AUDIOOUT = (0x1004);
            /// <summary>
            /// 发送短信
            /// </summary>
            public const int SMS = (0x1005);
            /// <summary>
            /// 执行上线联动
            /// </summary>
            public const int ONLINE = (0x2000);
            /// <summary>
            /// 发送邮件
            /// </summary>
            public const int EMAIL = (0x3000);
            /// <summary>
            /// 录音
            /// </summary>
            public const int EVENTRECORD = (0x4000);
            /// <summary>
            /// 告警弹窗
            /// </summary>
            public const int OPENDIALOG = (0x5000);
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CHANNEL = 0x00000000;
        /// <summary>
        /// 最大值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CHANNEL = 0x0000FFFF;
        /// <summary>
        /// 最小值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS = 0x00010000;
        /// <summary>
        /// 最大值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MAX_GPS = 0x000100FF;
        /// <summary>
        /// 最小值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP = 0x00010100;
        /// <summary>
        /// 最大值
        /// </summary>
        public const int GARNEMEX_SUBDEV_INDEXMAJOR_MAX_TSP = 0x000101FF;
        #endregion

        #region GARNEMEX_EVENT_TYPE
        /// <summary>
        /// 事件上报类型
        /// </summary>
        public class GARNEMEX_EVENT_TYPE
        {
            /// <summary>
            /// 无效事件类型
            /// </summary>
            public const int NONE = (0);
            /// <summary>
            /// 硬盘故障
            /// </summary>
            public const int DISKERROR = (1);
            /// <summary>
            /// 存储空间不足
            /// </summary>
            public const int OUTOFDISKSPACE = (2);
            /// <summary>
            /// FACE is handled by its own case in ConvertEventType2String and its own branch in
            /// ConvertEvent2String, apart from the 0x1000 block.
            /// </summary>
            public const int FACE = (3);

            /// <summary>
            /// 视频丢失
            /// </summary>
            public const int VIDEOLOST = (0x1000);
            /// <summary>
            /// 视频移动侦测
            /// </summary>
            public const int VIDEOMD = (0x1001);
            /// <summary>
            /// 视频遮挡
            /// </summary>
            public const int VIDEOOCCLUSION = (0x1002);
            /// <summary>
            /// 报警输入
            /// </summary>
            public const int ALERTIN = (0x1003);
            /// <summary>
            /// 存储时间表
            /// </summary>
            public const int PERIOD = (0x1004);
            /// <summary>
            /// 设备上线
            /// </summary>
            public const int PUONLINE = (0x1005);
            /// <summary>
            /// 设备离线
            /// </summary>
            public const int PUOFFLINE = (0x1006);

            /// <summary>
            /// 低温告警
            /// </summary>
            public const int LOWTEMPERATURE = (0x1007);
            /// <summary>
            /// 高温告警
            /// </summary>
            public const int HIGHTEMPERATURE = (0x1008);
            /// <summary>
            /// 慢速告警
            /// </summary>
            public const int SLOWSPEED = (0x1009);
            /// <summary>
            /// 卡口限速
            /// </summary>
            public const int OVERSPEED = (0x100A);
            /// <summary>
            /// 进入区域
            /// </summary>
            public const int INTOREGION = (0x100B);
            /// <summary>
            /// 离开区域
            /// </summary>
            public const int OUTREGION = (0x100C);
            /// <summary>
            /// 低压告警
            /// </summary>
            public const int LOWVOLTAGE = (0x100D);
            /// <summary>
            /// 高压告警
            /// </summary>
            public const int HIGHVOLTAGE = (0x100E);
            /// <summary>
            /// 设备静止超时
            /// </summary>
            public const int DEVICESTILL = (0x100F);
            /// <summary>
            /// 设备倒置超时
            /// </summary>
            public const int DEVICEINVERTED = (0x1010);
            /// <summary>
            /// 侦码电池告警
            /// </summary>
            public const int REMBATTERY = (0x1011);
            /// <summary>
            /// 设备拆除
            /// </summary>
            public const int DISASSEMBLE = (0x1012);
            /// <summary>
            /// 备用电池电压过低
            /// </summary>
            public const int LOWPOWER = (0x1013);
            /// <summary>
            /// 进入指定路线
            /// </summary>

            public const int INTROUTE = (0x1014);
            /// <summary>
            /// 离开指定路线
            /// </summary>
            public const int OUTROUTE = (0x1015);

            /// <summary>
            /// 录音盒上线通知
            /// </summary>
            public const int NRUONLINE = (0x2000);
            /// <summary>
            /// 录音盒下线通知
            /// </summary>
            public const int NRUOFFLINE = (0x2001);

            /// <summary>
            /// VTDU上线通知
            /// </summary>
            public const int VTDUONLINE = (0x3000);
            /// <summary>
            /// VTDU下线通知
            /// </summary>
            public const int VTDUOFFLINE = (0x3001);

            /// <summary>
            /// CMS上线通知
            /// </summary>
            public const int CMSONLINE = (0x4000);
            /// <summary>
            /// CMS下线通知
            /// </summary>
            public const int CMSOFFLINE = (0x4001);

            /// <summary>
            /// 用户登录
            /// </summary>
            public const int USERLOGIN = (0x5000);
            /// <summary>
            /// 用户退出
            /// </summary>
            public const int USERLOGOUT = (0x5001);
            /// <summary>
            /// 解码终端上线通知
            /// </summary>
            public const int DECONLINE = (0x6000);
            /// <summary>
            /// 解码终端下线通知
            /// </summary>
            public const int DECOFFLINE = (0x6001);
            /// <summary>
            /// 用户自定义事件
            /// </summary>
            public const int CUSTOM = (0x10000000);
        };
        #endregion

        #region GARNEMEX_RESULT_E
        /// <summary>
        /// 错误类型
        /// </summary>
        public class GARNEMEX_RESULT_E
        {
            #region 通用错误

            /// <summary>
            /// 服务器内部错误
            /// </summary>
            public const int FAILED = unchecked((int)(0xFFFF0000));
            /// <summary>
            /// 输入参数无效
            /// </summary>
            public const int INVALIDARG = unchecked((int)(0xFFFF0001));
            /// <summary>
            /// 不支持此功能
            /// </summary>
            public const int UNSUPPORTED = unchecked((int)(0xFFFF0002));
            /// <summary>
            /// 内存分配出错
            /// </summary>
            public const int ALLOCMEMFAILED = unchecked((int)(0xFFFF0003));
            /// <summary>
            /// 内存地址未对齐
            /// </summary>
            public const int MEMALIGNMENT = unchecked((int)(0xFFFF0004));
            /// <summary>
            /// 无法找到指定资源
            /// </summary>
            public const int NOTFOUND = unchecked((int)(0xFFFF0005));
            /// <summary>
            /// 拒绝请求
            /// </summary>
            public const int NOTALLOWED = unchecked((int)(0xFFFF0006));
            /// <summary>
            /// 输入输出错误
            /// </summary>
            public const int IO = unchecked((int)(0xFFFF0007));
            /// <summary>
            /// 文件结束
            /// </summary>
            public const int EOF = unchecked((int)(0xFFFF0008));
            /// <summary>
            /// 无效的数据
            /// </summary>
            public const int INVALIDDATA = unchecked((int)(0xFFFF0009));
            /// <summary>
            /// 无法提供服务
            /// </summary>
            public const int NOTIMPL = unchecked((int)(0xFFFF000A));
            /// <summary>
            /// 资源忙
            /// </summary>
            public const int BUSY = unchecked((int)(0xFFFF000B));
            /// <summary>
            /// 资源在使用中
            /// </summary>
            public const int INUSE = unchecked((int)(0xFFFF000C));
            /// <summary>
            /// 无效的请求
            /// </summary>
            public const int BADREQUEST = unchecked((int)(0xFFFF000D));
            /// <summary>
            /// 认证失败
            /// </summary>
            public const int AUTHORIZE_FAILED = unchecked((int)(0xFFFF000E));
            /// <summary>
            /// 无效的状态
            /// </summary>
            public const int BADSTATE = unchecked((int)(0xFFFF000F));
            /// <summary>
            /// 未初始化
            /// </summary>
            public const int NOTINITILIZED = unchecked((int)(0xFFFF0010));
            /// <summary>
            /// 致命错误
            /// </summary>
            public const int FATALERROR = unchecked((int)(0xFFFF0011));
            /// <summary>
            /// 空间不足
            /// </summary>
            public const int OUTOFSPACE = unchecked((int)(0xFFFF0012));
            /// <summary>
            /// 连接断开
            /// </summary>
            public const int DISCONNECTED = unchecked((int)(0xFFFF0013));

            /// <summary>
            /// 操作超时
            /// </summary>
            public const int TIMEOUT = unchecked((int)(0xFFFF0014));
            /// <summary>
            /// 连接失败
            /// </summary>
            public const int CONNECTFAILED = unchecked((int)(0xFFFF0015));
            /// <summary>
            /// 操作被终止
            /// </summary>
            public const int ABORTED = unchecked((int)(0xFFFF0016));
            /// <summary>
            /// Context出错
            /// </summary>
            public const int THRAEDCONTEXT = unchecked((int)(0xFFFF0017));
            /// <summary>
            /// 服务不可用
            /// </summary>
            public const int UNAVAILABLE = unchecked((int)(0xFFFF0018));
            /// <summary>
            /// 资源已存在
            /// </summary>
            public const int ALREADYEXIST = unchecked((int)(0xFFFF0019));
            /// <summary>
            /// 严重内部错误
            /// </summary>
            public const int SEVERINTERNAL = unchecked((int)(0xFFFF001A));
            /// <summary>
            /// 达到重试次数
            /// </summary>
            public const int MAXRETRIES = unchecked((int)(0xFFFF001B));
            #endregion

            #region AAA相关的错误码段

            /// <summary>
            /// 无对象
            /// </summary>
            public const int AAA_OBJECTNOTFOUND = unchecked((int)(0xFFFF1000));
            /// <summary>
            /// VTDU无资源
            /// </summary>
            public const int VTDU_NONE = unchecked((int)(0xFFFF1001));
            #endregion


        }
        #endregion

        #region 对话状态通知

        /// <summary>
        /// 打开对话通知
        /// </summary>
        public const int GARNEMEX_EVENT_DIALOG_OPEN = 0x00000001;
        /// <summary>
        /// 对话状态更新通知
        /// </summary>
        public const int GARNEMEX_EVENT_DIALOG_UPDATE = 0x00000002;
        /// <summary>
        /// 关闭对话通知
        /// </summary>
        public const int GARNEMEX_EVENT_DIALOG_CLOSE = 0x00000003;
        /// <summary>
        /// 文件重命名通知
        /// </summary>
        public const int GARNEMEX_EVENT_STORAGE_FILE_REQUIRENAME = 0x00000004;
        /// <summary>
        /// 打开存储文件通知
        /// </summary>
        public const int GARNEMEX_EVENT_STORAGE_FILE_OPEN = 0x00000005;
        /// <summary>
        /// 关闭存储文件通知
        /// </summary>
        public const int GARNEMEX_EVENT_STORAGE_FILE_CLOSE = 0x00000006;
        #endregion

        #region FTP

        /// <summary>
        /// 检索——录像文件二次索引
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_SEARCH_RECORDFILE = 0x00000001;
        /// <summary>
        /// 检索PU设备上的所有文件
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_SEARCH_FILE = 0x00000002;
        /// <summary>
        /// 删除录像文件
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_DEL_RECORDFILE = 0x00000003;
        /// <summary>
        /// 删除文件
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_DEL_FILE = 0x00000004;
        /// <summary>
        /// 更改目录
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_CD = 0x00000005;
        /// <summary>
        /// 查看当前目录
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_PWD = 0x00000006;
        /// <summary>
        /// 创建目录
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_MKD = 0x00000007;
        /// <summary>
        /// 下载
        /// </summary>
        public const int GARNEMEX_FTP_METHOD_DOWNLOAD = 0x0000000B;
        #endregion

        #region GARNEMEX_FTP_TRANSFER_EVENT

        /// <summary>
        /// 关闭事件
        /// </summary>
        public const int GARNEMEX_FTP_TRANSFER_EVENT_CLOSE = 0x00000000;
        /// <summary>
        /// 进度通知事件
        /// </summary>
        public const int GARNEMEX_FTP_TRANSFER_EVENT_PROGRESS = 0x00000001;
        #endregion

        #region GARNEMEX_STORAGE_RECORDTYPE
        /// <summary>
        /// 按文件属性检索文件
        /// </summary>
        public const int GARNEMEX_STORAGE_RECORDTYPE_NONE = 0;
        /// <summary>
        /// Single-bit flags, so a file's reasons combine with |: MANUAL | ONALARM is 0x05.
        /// GetRecordReason names bits 0 to 5, and VIDEOCALL (1 &lt;&lt; 6 = 64) has no text there.
        /// </summary>
        public const int GARNEMEX_STORAGE_RECORDTYPE_MANUAL = (1 << 0);
        public const int GARNEMEX_STORAGE_RECORDTYPE_ONTIME = (1 << 1);
        public const int GARNEMEX_STORAGE_RECORDTYPE_ONALARM = (1 << 2);
        public const int GARNEMEX_STORAGE_RECORDTYPE_AUTOSAVE = (1 << 3);
        public const int GARNEMEX_STORAGE_RECORDTYPE_UPLOAD = (1 << 4);
        public const int GARNEMEX_STORAGE_RECORDTYPE_DOWNLOAD = (1 << 5);
        public const int GARNEMEX_STORAGE_RECORDTYPE_VIDEOCALL = (1 << 6);
        #endregion

        #region GARNEMEX_DisplayOptions

        /// <summary>
        /// 最大分辨率
        /// </summary>
        public const int GARNEMEX_MAX_SUPPORT_RESOLUTION = 6;
        /// <summary>
        /// 默认最多分割窗口数
        /// </summary>
        public const int GARNEMEX_DEC_MAX_WINDOWS = 32;
        #endregion

        #region GARNEMEX_PU_TYPE

        /// <summary>
        /// 编码终端
        /// </summary>
        public const int GARNEMEX_PUTYPE_ENCODER = 0;
        /// <summary>
        /// 解码终端
        /// </summary>
        public const int GARNEMEX_PUTYPE_DECODER = 1;
        /// <summary>
        /// 存储设备
        /// </summary>
        public const int GARNEMEX_PUTYPE_STORAGE = 2;
        #endregion

        #region GARNEMEX_PU_ONLINE_TRIGGER

        /// <summary>
        /// PU上线类型
        /// </summary>
        public class GARNEMEX_PU_ONLINE_TRIGGER
        {
            /// <summary>
            /// 无触发
            /// </summary>
            public const int INVALID = (0);
            /// <summary>
            /// 手动触发
            /// </summary>
            public const int MANUAL = (1);
            /// <summary>
            /// 定时触发
            /// </summary>
            public const int ONTIME = (2);
            /// <summary>
            /// 告警触发
            /// </summary>
            public const int ONEVENT = (4);
        };
        #endregion

        #region GARNEMEX_PU_ONLINE_EVENT

        /// <summary>
        /// PU上线事件掩码
        /// </summary>
        public class GARNEMEX_PU_ONLINE_EVENT
        {
            /// <summary>
            /// AlarmIn
            /// </summary>
            public const int ALERTIN = (1);
            /// <summary>
            /// VideoMD
            /// </summary>
            public const int VIDEOMD = (2);
            /// <summary>
            /// SMS
            /// </summary>
            public const int SMS = (4);
            /// <summary>
            /// Phone
            /// </summary>
            public const int PHONE = (8);
        }

        #endregion

        #region GARNEMEX_PU_ONLINE_THROUGH
        /// <summary>
        /// PU上线方式
        /// </summary>
        public class GARNEMEX_PU_ONLINE_THROUGH
        {
            /// <summary>
            /// 无效方式
            /// </summary>
            public const int INVALID = (1);
            /// <summary>
            /// 以太网
            /// </summary>
            public const int ETHERNET = (2);
            /// <summary>
            /// wifi
            /// </summary>
            public const int WIFI = (4);
            /// <summary>
            /// 移动网络
            /// </summary>
            public const int RADIO = (8);
        }

        /// <summary>
        /// These flat constants repeat the GARNEMEX_PU_ONLINE_THROUGH class values, so the two must be
        /// kept in step.
        /// </summary>
        public const int GARNEMEX_PU_ONLINE_THROUGH_INVALID = (1);
        /// <summary>
        /// Each value is one bit, 1, 2, 4 and 8, so several links can be OR-ed. INVALID takes bit 0
        /// rather than the value 0, so a zero value carries no flag at all.
        /// </summary>
        public const int GARNEMEX_PU_ONLINE_THROUGH_ETHERNET = (2);
        public const int GARNEMEX_PU_ONLINE_THROUGH_WIFI = (4);
        public const int GARNEMEX_PU_ONLINE_THROUGH_RADIO = (8);
        #endregion

        #region GARNEMEX_PUCFG_IPC_NET_PROTO_TYPE

        /// <summary>
        /// GARNEMEX_PUCFG_IPC_NET_PROTO_TYPE_UNKNOW
        /// </summary>
        public const int GARNEMEX_IPC_NET_PROTO_TYPE_UNKNOWN = (0);
        /// <summary>
        /// ONVIF
        /// </summary>
        public const int GARNEMEX_IPC_NET_PROTO_TYPE_ONVIF = (1);
        /// <summary>
        /// The protocol codes 0 to 3 are consecutive numbers, not bit flags like the ONLINE_THROUGH
        /// and MEDIADIR sets nearby.
        /// </summary>
        public const int GARNEMEX_IPC_NET_PROTO_TYPE_SELRARIX = (2);
        /// <summary>
        /// HIK
        /// </summary>
        public const int GARNEMEX_IPC_NET_PROTO_TYPE_HIK = (3);
        #endregion

        #region SECONF 安全服务

        /// <summary>
        /// 密钥长度最大31
        /// </summary>
        public const int SECONF_MAX_KEY_LEN = (31);
        /// <summary>
        /// 值长度最大63
        /// </summary>
        public const int SECONF_MAX_VALUE_LEN = (63);
        /// <summary>
        /// 密钥值对最大数量
        /// </summary>
        public const int SECONF_MAX_KVP_COUNT = (32);
        #endregion

        #region	GARNEMEX_CHANNEL_DEV_CONNECT

        /// <summary>
        /// 通道设备接口类型
        /// </summary>
        public enum GARNEMEX_CHANNEL_DEV_CONNECT
        {
            /// <summary>
            /// 未知
            /// </summary>
            UNKNOWN = 0,
            /// <summary>
            /// 模拟
            /// </summary>
            ANALOG,
            /// <summary>
            /// HDMI数字
            /// </summary>
            HDMI,
            /// <summary>
            /// IP
            /// </summary>
            IP,
            /// <summary>
            /// CMOS
            /// </summary>
            CMOS,
            /// <summary>
            /// SDI
            /// </summary>
            SDI,
            /// <summary>
            /// USB
            /// </summary>
            USB,
            /// <summary>
            /// AHD
            /// </summary>
            AHD,
        };
        #endregion

        #region GARNEMEX_DISPLAY_FORMANT
        /// <summary>
        /// 显示设备接口
        /// </summary>
        public class GARNEMEX_DISPLAY_FORMANT
        {
            /// <summary>
            /// 无效
            /// </summary>
            public const int INVALID = 0;
            /// <summary>
            /// BNC
            /// </summary>
            public const int BNC = 1;
            /// <summary>
            /// DVI
            /// </summary>
            public const int DVI = 2;
            /// <summary>
            /// VGA
            /// </summary>
            public const int VGA = 4;
            /// <summary>
            /// HDMI
            /// </summary>
            public const int HDMI = 8;
            /// <summary>
            /// YPbPr
            /// </summary>
            public const int YPbPr = 16;
        }
        #endregion

        #region GARNEMEX_MediaDir

        /// <summary>
        /// 视频发送
        /// </summary>
        public const int GARNEMEX_MEDIADIR_VIDEOSEND = (0x00000001);

        /// <summary>
        /// 视频接收
        /// </summary>
        public const int GARNEMEX_MEDIADIR_VIDEORECV = (0x00000002);

        /// <summary>
        /// 音频发送
        /// </summary>
        public const int GARNEMEX_MEDIADIR_AUDIOSEND = (0x00000004);

        /// <summary>
        /// 音频接收
        /// </summary>
        public const int GARNEMEX_MEDIADIR_AUDIORECV = (0x00000008);

        /// <summary>
        /// 对话
        /// </summary>
        public const int GARNEMEX_MEDIADIR_TALKONLY = (GARNEMEX_MEDIADIR_AUDIOSEND | GARNEMEX_MEDIADIR_AUDIORECV);

        /// <summary>
        /// 数据发送
        /// </summary>
        public const int GARNEMEX_MEDIADIR_DATASEND = (0x00000010);

        /// <summary>
        /// 数据接收
        /// </summary>
        public const int GARNEMEX_MEDIADIR_DATARECV = (0x00000020);
        #endregion

        #region 会话状态

        /// <summary>
        /// 离线
        /// </summary>
        public const int BVCSP_SESSION_STATUS_OFFLINE = (0x00000000);
        /// <summary>
        /// 在线
        /// </summary>
        public const int BVCSP_SESSION_STATUS_CONNECTED = (0x00000001);
        /// <summary>
        /// 未授权
        /// </summary>
        public const int BVCSP_SESSION_STATUS_UNAUTHORIZED = (0x00000002);
        /// <summary>
        /// 授权
        /// </summary>
        public const int BVCSP_SESSION_STATUS_ONLINE = (0x00000003);

        /// <summary>
        /// 打开SIP会话
        /// </summary>
        public const int GARNEMEX_EVENT_SESSION_OPEN = 0x00000001;
        /// <summary>
        /// 关闭SIP会话
        /// </summary>
        public const int GARNEMEX_EVENT_SESSION_CLOSE = 0x00000002;

        /// <summary>
        /// 离线
        /// </summary>
        public const int GARNEMEX_ONLINE_STATUS_OFFLINE = (0);
        /// <summary>
        /// 在线
        /// </summary>
        public const int GARNEMEX_ONLINE_STATUS_ONLINE = (1);
        #endregion

        #region GARNEMEX_PROTOTYPE

        /// <summary>
        /// 协议类型
        /// </summary>
        public class GARNEMEX_PROTOTYPE
        {
            /// <summary>
            /// tcp
            /// </summary>
            public const int TCP = 0;
            /// <summary>
            /// udp
            /// </summary>
            public const int UDP = 1;
            /// <summary>
            /// tls
            /// </summary>
            public const int TLS = 2;
            /// <summary>
            /// ftp
            /// </summary>
            public const int FTP = 3;
            /// <summary>
            /// http
            /// </summary>
            public const int HTTP = 4;
            /// <summary>
            /// sip
            /// </summary>
            public const int SIP = 5;
            /// <summary>
            /// rtsp
            /// </summary>
            public const int RTSP = 6;
        }
        #endregion

        #region GARNEMEX_RATECONTROL

        /// <summary>
        /// 码流控制类型
        /// </summary>
        public class GARNEMEX_RATECONTROL
        {
            /// <summary>
            /// INVALID is -1 so that 0 can remain a real mode, CBR; the valid modes run from 0 to
            /// 2.
            /// </summary>
            public const int GARNEMEX_RATECONTROL_INVALID = (-1);
            public const int GARNEMEX_RATECONTROL_CBR = (0);
            public const int GARNEMEX_RATECONTROL_VBR = (1);
            public const int GARNEMEX_RATECONTROL_CVBR = (2);
        }
        #endregion

        #region GARNEMEX_VIDEO_QUALITY

        /// <summary>
        /// 画质个数
        /// </summary>
        public const int GARNEMEX_VIDEO_QUALITY_COUNT = 6;
        #endregion

        #region SAV

        /// <summary>
        /// These time units count 1,000,000 per second, and SAV_TIME_BASE_TO_TICKS turns one unit
        /// into 10 DateTime ticks of 100 ns. Since 10 × 100 ns = 1 µs, one unit is a microsecond,
        /// the same factor getDateTimeFromMicroSecond uses.
        /// </summary>
        public const int SAV_TIME_BASE = 1000000;
        public const int SAV_TIME_BASE_TO_TICKS = 10;
        /// <summary>
        /// A float, so dividing an integer count by it gives a fractional result instead of integer
        /// division.
        /// </summary>
        public const float AV_LOST_RATE_BASE = 10000f;
        #endregion

        #region GARNEMEX_VIDEOFORMAT

        public const int GARNEMEX_VIDEOFORMAT_UNKNOWN = 0;
        public const int GARNEMEX_VIDEOFORMAT_PAL = 1;
        public const int GARNEMEX_VIDEOFORMAT_NTSC = 2;
        public const int GARNEMEX_VIDEOFORMAT_P = 3;
        public const int GARNEMEX_VIDEOFORMAT_I = 4;
        public const int GARNEMEX_VIDEOFORMAT_CUSTOM = 32768;
        #endregion

        #region GARNEMEX_UCFG_KICKOUT_REASON

        /// <summary>
        /// Kick-out reasons are consecutive codes 0 to 5, not flags: 3 is a reason of its own, not
        /// 1 | 2.
        /// </summary>
        public const int GARNEMEX_UCFG_KICKOUT_REASON_NORMAL = 0;
        public const int GARNEMEX_UCFG_KICKOUT_REASON_OVERLOAD = 1;
        public const int GARNEMEX_UCFG_KICKOUT_REASON_DELUSER = 2;
        public const int GARNEMEX_UCFG_KICKOUT_REASON_KICKOUT = 3;
        public const int GARNEMEX_UCFG_KICKOUT_REASON_UNWELL = 4;
        public const int GARNEMEX_UCFG_KICKOUT_REASON_RELOGIN = 5;
        #endregion

        #region GARNEMEX_PTZ

        /// <summary>
        /// 云台相关定义
        /// </summary>
        public class GARNEMEX_PTZ
        {
            /// <summary>
            /// 长度
            /// </summary>
            public const int MAX_NAME_LEN = 31;
            /// <summary>
            /// 巡航点个数
            /// </summary>
            public const int MAX_CRUISEPOINT_COUNT = 32;
            /// <summary>
            /// 协议最大个数
            /// </summary>
            public const int MAX_PROTOCOL_COUNT = 32;
            /// <summary>
            /// 预置位最大个数
            /// </summary>
            public const int MAX_PRESET_COUNT = 256;
            /// <summary>
            /// 巡航最大个数
            /// </summary>
            public const int MAX_CRUISE_COUNT = 32;

            #region GARNEMEX_PTZCommand
            /// <summary>
            /// 云台控制命令
            /// </summary>
            public class COMMAND
            {
                /// <summary>
                /// 上
                /// </summary>
                public const int UP = 0;
                /// <summary>
                /// 下
                /// </summary>
                public const int DOWN = 1;
                /// <summary>
                /// 左
                /// </summary>
                public const int LEFT = 2;
                /// <summary>
                /// 右
                /// </summary>
                public const int RIGHT = 3;
                /// <summary>
                /// 左上
                /// </summary>
                public const int LEFTTOP = 4;
                /// <summary>
                /// 右上
                /// </summary>
                public const int RIGHTTOP = 5;
                /// <summary>
                /// 左下
                /// </summary>
                public const int LEFTDOWN = 6;
                /// <summary>
                /// 右下
                /// </summary>
                public const int RIGHTDOWN = 7;
                /// <summary>
                /// zoom++
                /// </summary>
                public const int ZOOM_INC = 8;
                /// <summary>
                /// zoom--
                /// </summary>
                public const int ZOOM_DEC = 9;
                /// <summary>
                /// focus++
                /// </summary>
                public const int FOCUS_INC = 10;
                /// <summary>
                /// focus--
                /// </summary>
                public const int FOCUS_DEC = 11;
                /// <summary>
                /// aperture++
                /// </summary>
                public const int APERTURE_INC = 12;
                /// <summary>
                /// aperture--
                /// </summary>
                public const int APERTURE_DEC = 13;
                /// <summary>
                /// 调用预置位，显示指定的预置位置
                /// </summary>
                public const int PRESET_GO = 14;
                /// <summary>
                /// 设置预置位, 将当前位置保存在指定的预置位中
                /// </summary>
                public const int PRESET_SET = 15;
                /// <summary>
                /// 设置预置名字
                /// </summary>
                public const int PRESET_SETNAME = 16;
                /// <summary>
                /// 删除预置位
                /// </summary>
                public const int PRESET_DEL = 17;
                /// <summary>
                /// 开始巡航
                /// </summary>
                public const int CRUISE_GO = 18;
                /// <summary>
                /// 停止巡航
                /// </summary>
                public const int CRUISE_STOP = 19;
                /// <summary>
                /// 设置巡航
                /// </summary>
                public const int CRUISE_SET = 20;
                /// <summary>
                /// 删除巡航
                /// </summary>
                public const int CRUISE_DEL = 21;
                /// <summary>
                /// 辅助
                /// </summary>
                public const int AUX = 22;
                /// <summary>
                /// 开始
                /// </summary>
                public const int BEGIN = 0;
                /// <summary>
                /// 结束
                /// </summary>
                public const int STOP = 1;
            }
            #endregion
        }
        #endregion

        #region GARNEMEX_PUCFG

        #region Storage

        /// <summary>
        /// 无效
        /// </summary>
        public const int GARNEMEX_STORAGEMEDIATYPE_INVALID = 0;
        /// <summary>
        /// sd卡
        /// </summary>
        public const int GARNEMEX_STORAGEMEDIATYPE_SDCARD = 1;
        /// <summary>
        /// hdd
        /// </summary>
        public const int GARNEMEX_STORAGEMEDIATYPE_HDD = 2;
        #endregion

        #region FILENAME CONST

        /// <summary>
        /// 文件名描述文件
        /// </summary>
        public const string RECORD_FILE_INFO_FILE_NAME = "File.nfo";
        #endregion

        #region 序列化相关

        /// <summary>
        /// Negative, so it can never equal a valid zero-based index.
        /// </summary>
        public const int STOP_RETRY_INDEX = -100;
        #endregion

        #region GARNEMEX_MAX_XXX

        /// <summary>
        /// 长度
        /// </summary>
        public const int GARNEMEX_MAX_ID_LEN = 31;
        /// <summary>
        /// Lengths such as 31, 63, 127 and 255 are one below a power of two. When such a size is
        /// passed as byteLenth to String2Utf8Byte, the last byte holds the terminator, so at most
        /// byteLenth - 1 bytes of UTF-8 text survive.
        /// </summary>
        public const int GARNEMEX_MAX_CODE_LEN = 63;
        public const int GARNEMEX_MAX_NAME_LEN = 63;
        public const int GARNEMEX_MAX_ID_NAME_LEN = 63;
        public const int GARNEMEX_MAX_LANGGUAGE_COUNT = 32;
        public const int GARNEMEX_PUCFG_MAX_MD_COUNT = 16;
        public const int GARNEMEX_PUCFG_MAX_SHELTER_COUNT = 4;
        public const int GARNEMEX_PUCFG_MAX_VIDEOOCCLUSION_COUNT = 4;
        public const int GARNEMEX_MAX_FILE_NAME_LEN = 255;
        public const int GARNEMEX_MAX_HOST_NAME_LEN = 127;
        public const int GARNEMEX_MAX_PASSWORD_LEN = 63;
        public const int GARNEMEX_MAX_MOBILEPHONE_NUM_LEN = 15;

        /// <summary>
        /// ntp服务器列表
        /// </summary>
        public const int GARNEMEX_MAX_NTP_SERVER_COUNT = 3;

        /// <summary>
        /// Se逻辑域名
        /// </summary>
        public const int GARNEMEX_MAX_SEDOMAIN_NAME_LEN = 1023;
        //最大对时分片个数
        public const int GARNEMEX_MAX_DAYTIMESLICE_COUNT = 6;
        //最大允许配置报警通道个数
        public const int GARNEMEX_MAX_CHANNEL_COUNT = 64;
        /// <summary>
        /// 经纬度单位
        /// </summary>
        public const double GARNEMEX_LAT_LNG_UNIT = 10000000;

        /// <summary>
        /// 录像文件最大时间时长
        /// </summary>
        public const int GARNEMEX_STORAGE_MAX_FILELENINSEC = 7200;
        /// <summary>
        /// 会议参与者数目
        /// </summary>
        public const int GARNEMEX_CONF_MAX_PARTICIPATOR_ONETIME = 1024;
        #endregion

        #region GARNEMEX_PUCFG_SATELLITE_TYPE

        /// <summary>
        /// gps
        /// </summary>
        public const int GARNEMEX_PUCFG_SATELLITE_GPS            = 0x01;
        /// <summary>
        /// BDS
        /// </summary>
        public const int GARNEMEX_PUCFG_SATELLITE_BDS            = 0x02;
        /// <summary>
        /// GLONASS
        /// </summary>
        public const int GARNEMEX_PUCFG_SATELLITE_GLONASS        = 0x04;
        /// <summary>
        /// GALILEO
        /// </summary>
        public const int GARNEMEX_PUCFG_SATELLITE_GALILEO        = 0x08;
        /// <summary>
        /// QZSS
        /// </summary>
        public const int GARNEMEX_PUCFG_SATELLITE_QZSS           = 0x10;
        #endregion

        #endregion

        #region GARNEMEX_ALERT

        /// <summary>
        /// 告警输入类型
        /// </summary>
        public class GARNEMEX_ALERTIN_TYPE
        {
            /// <summary>
            /// 无
            /// </summary>
            public const int INVALID = -1;
            /// <summary>
            /// 正常
            /// </summary>
            public const int NORMAL = 0;
            /// <summary>
            /// 温度
            /// </summary>
            public const int TEMPERATURE = 1;
            /// <summary>
            /// 电压
            /// </summary>
            public const int VOLTAGE = 2;
        }

        /// <summary>
        /// 告警输入接口
        /// </summary>
        public class GARNEMEX_ALERTIN_HARDWARE
        {
            /// <summary>
            /// 正常开关量
            /// </summary>
	        public const int NORMAL = 0;
            /// <summary>
            /// 模拟量485
            /// </summary>
            public const int _485 = 1;
            /// <summary>
            /// 模拟量232
            /// </summary>
            public const int _232 = 2;
        };
        #endregion

        /// <summary>
        /// Int truth values: TRUE is 1, FALSE 0 and UNSUPPORT -1. IsTRUE treats every non-zero
        /// value as true, so UNSUPPORT reads as true there; test for UNSUPPORT first when all three
        /// states matter.
        /// </summary>
        public const int TRUE = 1;
        public const int FALSE = 0;
        public const int UNSUPPORT = -1;

        #region AAA_PERMISSIONS

        /// <summary>
        /// 权限判定
        /// </summary>
        public class AAA_PERMISSIONS
        {
            /// <summary>
            /// 默认关
            /// </summary>
            public const byte OFF = 0;
            /// <summary>
            /// 默认开
            /// </summary>
            public const byte ON = 1;
            /// <summary>
            /// 权限不可修改
            /// </summary>
            public const byte MAX = 254;
            /// <summary>
            /// 权限不可修改
            /// </summary>
            public const byte BAN = 255;
        }
        #endregion

        #region AAA_Values

        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_ID_LEN = 32;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_NAME_LEN = 64;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_PASSWD_LEN = 64;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_PHONE_LEN = 32;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_EMAIL_LEN = 128;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_DESCRIPTION_LEN = 1024;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_PU_CHANNEL_MAX = 63;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_PTZ_LEVEL_MAX = 63;
        /// <summary>
        /// AAA相关
        /// </summary>
        public const string AAA_GROUP_DEFAULT_GOD = "Admin";
        /// <summary>
        /// AAA相关
        /// </summary>
        public const string AAA_USER_DEFAULT = "admin";
        /// <summary>
        /// AAA相关
        /// </summary>
        public const int AAA_GROUP_MAX_DEPTH = 5;
        #endregion

        #region SAVCodecId

        /// <summary>
        /// Codec ids. The video codes are small numbers, and the audio codes listed start at
        /// FIRST_AUDIO, 0x10000, as the side comments mark.
        /// </summary>
        public class SAVCodec_ID
        {
            /// <summary>
            /// value
            /// </summary>
            public const int NONE = (0);
            //0x0000ffff 
            /// <summary>
            /// value
            /// </summary>
            public const int FIRST_VIDEO = (1);
            /// <summary>
            /// value
            /// </summary>
            public const int MJPEG = (8);
            /// <summary>
            /// value
            /// </summary>
            public const int H264 = (28);

            //0xffff0000
            /// <summary>
            /// value
            /// </summary>
            public const int FIRST_AUDIO = (0x00010000);
            /// <summary>
            /// value
            /// </summary>
            public const int G726 = (0x0001100B);
            /// <summary>
            /// value
            /// </summary>
            public const int AAC = (0x00015002);
            /// <summary>
            /// value
            /// </summary>
            public const int G711A = (0x00010007);

            /// <summary>
            /// HEVC and H265 are the same value, 174: two names for one code.
            /// </summary>
            public const int HEVC = 174;
            public const int H265 = 174;
            /// <summary>
            /// H265_old has no case in getSavCodecString, so it gets the default string.
            /// </summary>
            public const int H265_old = 1211250229;
 
            /// <summary>
            /// Returns a fixed English name for a codec id, not a localized one. HEVC equals H265,
            /// so the single H265 case serves both; C# rejects a second case label with the same
            /// value. NONE, H265_old and any unlisted id take the default branch and return "KNOW".
            /// </summary>
            public static string getSavCodecString(int codecId)
            {
                switch (codecId)
                {
                    case FIRST_VIDEO:
                        return "FIRST VIDEO";
                    case H264:
                        return "H264";
                    case MJPEG:
                        return "MJPEG";
                    case FIRST_AUDIO:
                        return "FIRST AUDIO";
                    case G726:
                        return "G726";
                    case AAC:
                        return "AAC";
                    case G711A:
                        return "G711A";
                    case H265:
                        return "H265";
                    default:
                        return "KNOW";
                }
            }
        }
        #endregion

        /// <summary>
        /// These are the boolean form of the GARNEMEX_MEDIADIR bits, one flag for each direction.
        /// </summary>
        public struct AVDirection
        {
            /// <summary>
            /// Each flag here stands for one GARNEMEX_MEDIADIR bit.
            /// </summary>
            public bool audioSnd;
            /// <summary>
            /// With audioSnd these six flags mirror the six single-direction MEDIADIR bits;
            /// compareTo checks all six.
            /// </summary>
            public bool audioRecv;
            public bool videoSnd;
            public bool videoRecv;
            public bool dataSnd;
            public bool dataRecv;

            /// <summary>
            /// Lists the directions in a GARNEMEX_MEDIADIR mask as localized words, each followed
            /// by a space. When video and audio travel the same way, one combined send or receive
            /// word replaces the two single ones. bAudioK and bAudioD remember that, so the
            /// single-direction checks below skip those bits. 0x0F gives the combined send word,
            /// then the combined receive word. 0x09 (VIDEOSEND | AUDIORECV) gives two separate
            /// words, and 0 gives "".
            /// </summary>
            public static string convertAVDir(int iMediaDir)
            {
                string result = "";

                string type = "";

                //当选择该方式的时候属于二合一模式。
                bool bAudioK = false;
                bool bAudioD = false;

                if ((iMediaDir & GARNEMEX_MEDIADIR_VIDEOSEND) == GARNEMEX_MEDIADIR_VIDEOSEND &&
                    (iMediaDir & GARNEMEX_MEDIADIR_AUDIOSEND) == GARNEMEX_MEDIADIR_AUDIOSEND)
                {
                    // ConvertString receives a section, a key and a default text. For the combined
                    // words the default is a fixed Chinese phrase, while the single-direction
                    // calls below pass the key itself as the default.
                    result += MultiLanguage.ConvertString("ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEO_AUDIO_SEND", "音视频发送") + " ";
                    bAudioK = true; 
                } 
                // The receive pair is handled the same way and independently of the send pair, so
                // 0x0F yields both combined words.
                if ((iMediaDir & GARNEMEX_MEDIADIR_VIDEORECV) == GARNEMEX_MEDIADIR_VIDEORECV &&
                    (iMediaDir & GARNEMEX_MEDIADIR_AUDIORECV) == GARNEMEX_MEDIADIR_AUDIORECV)
                {
                     result += MultiLanguage.ConvertString("ShowLogQurryResult", "GARNEMEX_MEDIADIR_VIDEO_AUDIO_RECEIVE", "音视频接收") + " ";
                     bAudioD = true;
                }

                // Runs only when the combined send word was not added. VIDEOSEND alone is named on
                // its own, but never alongside the combined word.
                if ((iMediaDir & GARNEMEX_MEDIADIR_VIDEOSEND) == GARNEMEX_MEDIADIR_VIDEOSEND && !bAudioK)
                {
                     type="GARNEMEX_MEDIADIR_VIDEOSEND";
                     result += MultiLanguage.ConvertString("ShowLogQurryResult", type, type) + " ";
                } 
                if ((iMediaDir & GARNEMEX_MEDIADIR_VIDEORECV) == GARNEMEX_MEDIADIR_VIDEORECV && !bAudioD)
                { 
                    type="GARNEMEX_MEDIADIR_VIDEORECV";
                    result += MultiLanguage.ConvertString("ShowLogQurryResult", type, type) + " ";
                }
                if ((iMediaDir & GARNEMEX_MEDIADIR_AUDIOSEND) == GARNEMEX_MEDIADIR_AUDIOSEND && !bAudioK)
                { 
                     type="GARNEMEX_MEDIADIR_AUDIOSEND";
                     result += MultiLanguage.ConvertString("ShowLogQurryResult", type, type) + " ";
                } 
                if ((iMediaDir & GARNEMEX_MEDIADIR_AUDIORECV) == GARNEMEX_MEDIADIR_AUDIORECV && !bAudioD)
                {
                    type="GARNEMEX_MEDIADIR_AUDIORECV";
                    result += MultiLanguage.ConvertString("ShowLogQurryResult",type,type)+" ";
                } 
                // Data directions are never merged. Each data bit adds its own word, after all the
                // audio and video words.
                if ((iMediaDir & GARNEMEX_MEDIADIR_DATASEND) == GARNEMEX_MEDIADIR_DATASEND)
                { 
                    type="GARNEMEX_MEDIADIR_DATASEND";
                    result += MultiLanguage.ConvertString("ShowLogQurryResult", type, type) + " ";
                } 
                if ((iMediaDir & GARNEMEX_MEDIADIR_DATARECV) == GARNEMEX_MEDIADIR_DATARECV)
                {
                     type="GARNEMEX_MEDIADIR_DATARECV";
                     result += MultiLanguage.ConvertString("ShowLogQurryResult", type, type) + " ";
                }
                // Every word ends in a space, so a non-empty result has a trailing space; callers
                // that need exact text must trim it.
                return result;
            }

            /// <summary>
            /// Field-by-field equality of all six flags. It returns a bool, not an ordering, and
            /// two default structs compare equal.
            /// </summary>
            public static bool compareTo(AVDirection dir1,AVDirection dir2)
            {
                if(dir1.audioSnd==dir2.audioSnd &&
                    dir1.audioRecv==dir2.audioRecv &&
                    dir1.videoSnd==dir2.videoSnd &&
                    dir1.videoRecv == dir2.videoRecv &&
                    dir1.dataSnd==dir2.dataSnd &&
                    dir1.dataRecv==dir2.dataRecv)
                {
                    return true;
                }
                return false;
            }
        }

        #region 联动相关枚举

        /// <summary>
        /// 视频报警模式设置枚举
        /// </summary>
        public class ALARM_EVENT_MODE
        {
            /// <summary>
            /// 设备闪动
            /// </summary>
            public const int DEVICE_FLICKER = 0x00000001;
            /// <summary>
            /// 播放音频
            /// </summary>
            public const int PLAY_AUDIO = 0x00000002;
            /// <summary>
            /// 地图闪动
            /// </summary>
            public const int MAP_FLICKER = 0x00000004;
            /// <summary>
            /// 插入告警列表
            /// </summary>
            public const int INSERT_ALARM_LIST = 0x00000008;
            /// <summary>
            /// 显示短消息
            /// </summary>
            public const int SHOW_MESSAGE = 0x00000010;
            /// <summary>
            /// 全部方式
            /// </summary>
            public const int ALL_MODE = 0x00000010 | 0x00000008 | 0x00000004 | 0x00000002 | 0x00000001;

        };
        #endregion

        #region GARNEMEX_DIAL_STATUS

        public enum GARNEMEX_ICE_CAND_TYPE
        {
            GARNEMEX_ICE_CAND_TYPE_HOST = 0,	//! Local interface, same as RTP candidate.
	        GARNEMEX_ICE_CAND_TYPE_SRFLX = 1,	//! Server reflexive, NAT translated address.
	        /// <summary>
	        /// Implicitly 2, the count of real candidate types before it, so it works as a bound
	        /// only while it stays last.
	        /// </summary>
	        GARNEMEX_ICE_CAND_TYPE_MAX			//! Should be last.
        }
        #endregion

        /// <summary>
        /// 对话方式中的音视频类型
        /// </summary>
        public enum EDifVideoAudio
        {
            /// <summary>
            /// UNKOWN is ConvertSubMethodToString's default dif and leaves every key unchanged.
            /// BVREMOTERECORD, PU_REMOTE_SOUND_RECORD and BVREMOTECAPTURE each switch one method's
            /// text there.
            /// </summary>
            UNKOWN = 0,
            BVREMOTERECORD = 1,
            BVREMOTEVIDEO = 2,
            PU_REMOTE_SOUND_RECORD = 3,
            BVREMOTECAPTURE = 4,
            PUREMOTECAPTURE = 5,
            // The monitor's names: device and platform snapshots, device sound records, platform sound records.
            EVsdkSaveRemoteCaptureFile = PUREMOTECAPTURE, EVsdkSaveNruCaptureFile = BVREMOTECAPTURE,
            /// <summary>
            /// Aliases share values, so EDifVideoAudio_FrontVideoSound == PU_REMOTE_SOUND_RECORD is
            /// true and either name passes the same checks; a switch may list only one of them.
            /// </summary>
            EDifVideoAudio_FrontVideoSound = PU_REMOTE_SOUND_RECORD, eDVA_3rdSDK = PU_REMOTE_SOUND_RECORD,
            EDifVideoAudio_OnlyAudio = BVREMOTERECORD, eDVA_3rdSight = BVREMOTERECORD,
        }

        /// <summary>
        /// 路线规划方式
        /// </summary>
        public enum ERoutePlanType
        {
            PLANBYPUID = 0,
            PLANBYROUTEID = 1,
            /// <summary>
            /// The alias names share the values 0 and 1, so eRouteType_Device and PLANBYPUID are
            /// interchangeable in comparisons.
            /// </summary>
            eRouteType_Device = PLANBYPUID, eRouteType_Path = PLANBYROUTEID,
        }

        /// <summary>
        /// 错误描述场景
        /// </summary>
        public enum EScenes
        {
            COMMON = 0,
            /// <summary>
            /// ConvertResultToString appends this member's name, taken with Enum.GetName, to the
            /// result key. Renaming it changes which language keys must exist.
            /// </summary>
            ON_OPEN_CHANNEL = 1,
        }

        /// <summary>
        /// 抓拍状态
        /// </summary>
        public enum SNAPSHOTSTATUS
        {
            UNKNOWN = 0,//未知状态
            PU_SNAPSHOT_START = 1,//开始抓拍
            PU_SNAPSHOT_STOP = 2,//停止抓拍
            NRU_SNAPSHOT_START = 3,//开始抓拍
            NRU_SNAPSHOT_STOP = 4,//	停止抓拍 
            // The monitor's names for the device (equipment) and platform (NRU) snapshots.
            SNAPSHOTSTATUS_REQ = PU_SNAPSHOT_START, SNAPSHOTSTATUS_STOP = PU_SNAPSHOT_STOP, SNAPSHOTSTATUS_NRUREQ = NRU_SNAPSHOT_START, SNAPSHOTSTATUS_NRUSTOP = NRU_SNAPSHOT_STOP,
            /// <summary>
            /// Each alias repeats one of four values: 1 and 2 are the device start and stop, 3 and
            /// 4 the NRU ones. A switch over this enum can list each value only once, so only one
            /// alias per value can appear as a case label.
            /// </summary>
            SNAPSHOT_EQUIPMENT_BEGIN = PU_SNAPSHOT_START, SNAPSHOT_EQUIPMENT_END = PU_SNAPSHOT_STOP, SNAPSHOT_NRU_BEGIN = NRU_SNAPSHOT_START, SNAPSHOT_NRU_END = NRU_SNAPSHOT_STOP,
        }
        /// <summary>
        /// 录音状态
        /// </summary>
        public enum SOUDRECORDSTATUS
        {
            /// <summary>
            /// Same layout as SNAPSHOTSTATUS: 1 and 2 for the device, 3 and 4 for NRU.
            /// </summary>
            UNKNOWN = 0,//未知状态	
            PU_SOUND_RECORD_START = 1,// 开始录音
            PU_SOUND_RECORD_STOP = 2,//停止录音
            NRU_SOURDRECORD_START = 3,//开始录音
            NRU_SOURDRECORD_STOP = 4,//停止录音	
            // The monitor's names for the device and platform (BV, GB) sound records.
            SOUDRECORDSTATUS_REQ = NRU_SOURDRECORD_START, BEGINSOUND = PU_SOUND_RECORD_START, ENDSOUND = PU_SOUND_RECORD_STOP,
            /// <summary>
            /// SOUDRECORDSTATUS_REQ is 3, the NRU start, while BEGINSOUND is the device start, 1.
            /// Read the value, not the alias prefix, to know which side is meant.
            /// </summary>
            BVBEGINSOUND = NRU_SOURDRECORD_START, BVENDSOUND = NRU_SOURDRECORD_STOP, SOUD_REC_PU_BEGIN = PU_SOUND_RECORD_START,
            SOUD_REC_PU_END = PU_SOUND_RECORD_STOP, SOUD_REC_GB_BEGIN = NRU_SOURDRECORD_START, SOUD_REC_GB_END = NRU_SOURDRECORD_STOP,
        }

        /// <summary>
        /// 录像状态
        /// </summary>
        public enum MANUALRECORDSTATUS
        {
            UNKNOWN = 0,//未知状态
            PU_MANUALRECORD_START = 1,//开始录像
            PU_MANUALRECORD_STOP = 2,//停止录像
            NRU_MANUALRECORD_START = 3,//开始录像
            NRU_MANUALRECORD_STOP = 4,//	停止录像 
            // The monitor's names for the device (video, remote) and platform (NRU, local) records.
            MANUALRECORDSTATUS_VIDEOREQ = PU_MANUALRECORD_START, MANUALRECORDSTATUS_VIDEOSTOP = PU_MANUALRECORD_STOP, MANUALRECORDSTATUS_NRUREQ = NRU_MANUALRECORD_START,
            /// <summary>
            /// As in the other status enums, the REMOTERECORD aliases equal the device codes 1 and
            /// 2, and the LOCALRECORD aliases the NRU codes 3 and 4.
            /// </summary>
            MANUALRECORDSTATUS_NRUSTOP = NRU_MANUALRECORD_STOP, MANUALRECORD_REMOTERECORD_BEGIN = PU_MANUALRECORD_START, MANUALRECORD_REMOTERECORD_END = PU_MANUALRECORD_STOP,
            MANUALRECORD_LOCALRECORD_BEGIN = NRU_MANUALRECORD_START, MANUALRECORD_LOCALRECORD_END = NRU_MANUALRECORD_STOP,
        }

        /// <summary>
        /// 录音错误码
        /// </summary>
        public enum PaErrorCode 
        {
            /// <summary>
            /// Two groups: small codes from 1 down to -5, and a contiguous block from -10000 to
            /// -9972. ConvertRecordingVoiceClipResultToString tests that block as one range, so any
            /// code added inside it is reported as a device error without a change there.
            /// </summary>
            paNoError = 0,
            record_have_close = 1,
	        pa_init_fail = -1,
	        sav_codec_open_fail = -2,
	        err_sample_format = -3,
	        fopen_fail = -4,
	        have_record_ing = -5,
	        paNotInitialized = -10000,
	        paUnanticipatedHostError = -9999,
	        paInvalidChannelCount = -9998,
	        paInvalidSampleRate = -9997,
	        paInvalidDevice = -9996,
	        paInvalidFlag = -9995,
	        paSampleFormatNotSupported = -9994,
	        paBadIODeviceCombination = -9993,
	        paInsufficientMemory = -9992,
	        paBufferTooBig = -9991,
	        paBufferTooSmall = -9990,
	        paNullCallback = -9989,
	        paBadStreamPtr = -9988,
	        paTimedOut = -9987,
	        paInternalError = -9986,
	        paDeviceUnavailable = -9985,
	        paIncompatibleHostApiSpecificStreamInfo = -9984,
	        paStreamIsStopped = -9983,
	        paStreamIsNotStopped = -9982,
	        paInputOverflowed = -9981,
	        paOutputUnderflowed = -9980,
	        paHostApiNotFound = -9979,
	        paInvalidHostApi = -9978,
	        paCanNotReadFromACallbackStream = -9977,
	        paCanNotWriteToACallbackStream = -9976,
	        paCanNotReadFromAnOutputOnlyStream = -9975,
	        paCanNotWriteToAnInputOnlyStream = -9974,
	        paIncompatibleStreamHostApi = -9973,
	        paBadBufferPtr = -9972
        }

        /// <summary>
        /// 录音错误描述
        /// </summary>
        /// <param name="iResult"></param>
        /// <returns></returns>
        public static string ConvertRecordingVoiceClipResultToString(int iResult)
        {
            // The int is cast without an Enum.IsDefined check; an undefined value simply matches
            // none of the tests below.
            PaErrorCode enmError = (PaErrorCode)iResult;
            //录音结果
            string strDesc = "";
            // The tests are independent ifs that append with +=. The values are distinct, though,
            // so at most one text is added. 0 (paNoError), 1 (record_have_close) and undefined
            // codes return "".
            if (enmError == PaErrorCode.pa_init_fail)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "pa_init_fail", "portaudio init fail");
            }
            if (enmError == PaErrorCode.sav_codec_open_fail)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "sav_codec_open_fail", "sav 打开编码器错误");
            }
            if (enmError == PaErrorCode.err_sample_format)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "err_sample_format", "错误的格式");
            }
            if (enmError == PaErrorCode.fopen_fail)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "fopen_fail", "创建aac文件失败");
            }
            if (enmError == PaErrorCode.have_record_ing)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "have_record_ing", "正在录音");
            }
            // Enum comparison uses the underlying ints, so this is -10000 <= code <= -9972;
            // paTimedOut (-9987) gives the device error text.
            if (enmError >= PaErrorCode.paNotInitialized && enmError <= PaErrorCode.paBadBufferPtr)
            {
                strDesc += MultiLanguage.ConvertString("PaErrorCodeString", "deviceError", "设备错误");
            }
                
            return strDesc;
        }

        #region  车牌信息相关
        /// <summary>
        /// Plain int codes 1 to 5; no name is given to 0.
        /// </summary>
        public class BVPU_CAR_COLOR
        {
            public const int BVPU_CAR_COLOR_YELLOW_BLACK = 1;
            public const int BVPU_CAR_COLOR_BLACK_WHITE = 2;
            public const int BVPU_CAR_COLOR_BLUE_WHITE = 3;
            public const int BVPU_CAR_COLOR_WHITE_BLACK = 4;
            public const int BVPU_CAR_COLOR_WHITE_RED = 5;
        }
        #endregion
    }
}
