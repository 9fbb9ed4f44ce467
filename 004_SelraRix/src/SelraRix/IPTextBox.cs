/*
 * A combo box that treats its text as either a dotted four-part IPv4 address or a host name to
 * resolve through DNS. Both public properties rerun the same check on every read, so reading
 * either one can block on a DNS lookup, and both update m_ipValid as a side effect. The check
 * returns the text unchanged for dotted input, the first resolved address for a host name, or ""
 * for empty or unresolvable text.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace SelraRix
{
    /// <summary>
    /// 带IP校验的文本框
    /// </summary>
    public class IPTextBox : ComboBox
    {
        /// <summary>
        /// 对应的IP是否合法
        /// </summary>
        private bool m_ipValid;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IPTextBox()
        {
            m_ipValid = true;
        }

        /// <summary>
        /// 对应的IP是否合法的外部调用接口
        /// </summary>
        public bool ipValid
        {
            get
            {
                // The check runs on every read, so the result reflects the current text rather
                // than any earlier value.
                checkIPValid();
                return m_ipValid;
            }
        }

        /// <summary>
        /// 校验四位IP的合法性
        /// </summary>
        /// <param name="address">IP地址</param>
        /// <returns>返回IP地址是否合法</returns>
        private bool check4DigitIp(string address)
        {
            // The text must split into exactly four parts, each parsing as an integer from 0 to
            // 255. Int32.Parse also accepts surrounding spaces and a sign, so " 10" or "+1" pass,
            // while "" or "a" throw and return false.
            string[] tmpStrSplit = address.Split('.');
            if (4 == tmpStrSplit.Length)
            {
                for (int i = 0; i < 4; i++)
                {
                    try
                    {
                        int digitipValue = Int32.Parse(tmpStrSplit[i]);
                        if (digitipValue < 0 || digitipValue > 0xff)
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检查IP是否正确
        /// </summary>
        /// <returns>以四位IP的方式返回正确的IP，如果IP不合法，返回""</returns>
        private string checkIPValid()
        {
            IPHostEntry hostEntry = null;

            if (check4DigitIp(this.Text))
            {
                m_ipValid = true;
                // Dotted input is returned exactly as typed, without normalizing it.
                return this.Text;
            }
            else
            {
                m_ipValid = false;
            }

            // A host name gets up to three lookup attempts. Each failure, including an empty
            // address list, sets m_ipValid to false and tries again.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (this.Text.Length == 0)
                    {
                        // Empty text returns "" with m_ipValid already false.
                        return "";
                    }

                    hostEntry = System.Net.Dns.GetHostEntry(this.Text);//解析域名
                    m_ipValid = true;
                    // Whatever address DNS lists first is returned, so it may be IPv6.
                    return hostEntry.AddressList[0].ToString();//返回域名解析的IP(DNS服务器返回的IP列表的默认第一项) 

                }
                catch
                {
                    m_ipValid = false;
                    continue;
                }
            }

            return "";
        }

        /// <summary>
        /// 对应的IP地址的外部调用接口
        /// </summary>
        public string ipAddress
        {
            get
            {
                return checkIPValid();
            }
        }
    }
}
