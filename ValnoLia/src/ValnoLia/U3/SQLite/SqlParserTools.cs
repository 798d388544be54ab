/*
 * String helpers for the SQL parser: one strips leading and trailing space characters only, and
 * the other splits text into words with no empty entries.
 */
using System;
using System.Collections.Generic;

namespace ValnoLia.U3.SQLite
{
	public class SqlParserTools
	{
        public static string TrimStartAndEnd(string txt)
        {
            while (txt.StartsWith(" "))
            {
                txt = txt.Substring(1, txt.Length - 1);
            }
            while (txt.EndsWith(" "))
            {
                txt = txt.Substring(0, txt.Length - 1);
            }
            return txt;
        }

        public static string[] Split(string txt, string separator)
        {
            List<string> li = new List<string>();
            // Each character of separator splits the text. For example, "a  b" split on " " gives
            // "a", "", "b", and the empty piece is dropped.
            string[] ss = txt.Split(separator.ToCharArray());
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] != separator && ss[i] != string.Empty)
                {
                    li.Add(ss[i]);
                }
            }
            return li.ToArray();
        }
	}
}
