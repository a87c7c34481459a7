using System;
using System.Text;
using System.Text.RegularExpressions;
public	class UnicodeToGB
{
	
	public static string FromUnicodeString(string str)
	{
		string outStr = String.Empty;
		StringBuilder sb = new StringBuilder();
		if(!string.IsNullOrEmpty(str))
		{
			// Any plain 'u' in the text also splits, which raises FormatException and falls back
			// to Regex.Unescape.
			string[] strlist=str.Replace("\\","").Split('u');
			try
			{
				outStr=strlist[0];
				for(int i=1;i<strlist.Length;i++)
				{
					//将unicode字符转为10进制整数，然后转为char中文字符
					int charnum = System.Convert.ToInt32(strlist[i].Substring(0, Math.Min(4, strlist[i].Length)), 16);
					sb.Append((char)charnum);
					sb.Append(strlist[i].Substring(Math.Min(4, strlist[i].Length)));
				}
			}
			catch (FormatException)
				{
				return Regex.Unescape(str);
				}
			outStr = outStr + sb.ToString();
		}

		// Null or empty input returns an empty string.
		return outStr;
	}
}
