using System;
using System.Collections.Generic;
using System.Linq;

namespace LogExtraction
{
    public class ColorfulTextParser
    {
        private static ColorfulTextParser m_instance = null;
        private ColorfulTextParser() { }

        /// <summary>
        /// Lazy creation without locking.
        /// </summary>
        public static ColorfulTextParser GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ColorfulTextParser();
            }
            return m_instance;
        }

        /// <summary>
        /// 返回文本中的颜色及消息
        /// </summary>
        /// <param name="s">要处理的字符串</param>
        /// <returns>带颜色的文本集合</returns>
        public List<StrAndColor> ParseColoredString(string s)
        {
            List<StrAndColor> ret = new List<StrAndColor>();
            string sColorStart = "&lt;"; 
            string sColorEnd = "&gt;";

            // Text before the first tag is dropped, and a string without tags yields an empty
            // list; null input throws.
            if (s.Contains(sColorStart))
            {
                int start = 0;
                int end = 0;
                while (true)
                {
                    // Each pass finds the next "&lt;" tag; with no tag left, or a tag never closed
                    // by "&gt;", parsing stops.
                    start = s.IndexOf(sColorStart, start);
                    if (start < 0)
                        break;
                    end = s.IndexOf(sColorEnd, start + sColorStart.Length);
                    if (end < 0)
                        break;
                    // Tag body is the colour, e.g. "&lt;red&gt;hi" gives start 0, end 7, colour
                    // "red" (length 7-0-4).
                    string color = s.Substring(start+sColorStart.Length, end - start-sColorStart.Length);
                    start = end;
                    start += sColorEnd.Length;
                    // Text runs to the next open tag or the end of the string, so "&lt;red&gt;" at
                    // the very end yields empty text.
                    end = s.IndexOf(sColorStart, start);
                    if (end < 0)
                        end = s.Length;
                    ret.Add(new StrAndColor(s.Substring(start, end - start),color));
                }
            }
            return ret;
        }

    }
    public struct StrAndColor
    {
        private string m_sMsg;
        private string m_sColorRGB;

        public StrAndColor(string s,string color)
        {
            this.m_sMsg = s;
            this.m_sColorRGB = color;
        }
        public string sMsg
        {
            get { return this.m_sMsg; }
            set { this.m_sMsg = value; }
        }
        public string sColorRGB
        {
            get { return this.m_sColorRGB; }
            set { this.m_sColorRGB = value; }
        }
    }
}
