/*
 * Builds the escaped body of a JSON string without adding the surrounding quotes; null input gives
 * an empty string.
 */
using System.Text;

namespace Customize.Common
{
    public static class Json
    {
        /// <summary>Escapes text for a JSON string literal.</summary>
        public static string Escape(string text)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in text ?? "")
            {
                switch (c)
                {
                    case '"': s.Append("\\\""); break;
                    case '\\': s.Append("\\\\"); break;
                    case '\n': s.Append("\\n"); break;
                    case '\r': s.Append("\\r"); break;
                    case '\t': s.Append("\\t"); break;
                    default:
                        if (c < ' ') s.AppendFormat("\\u{0:x4}", (int)c); else s.Append(c);
                        break;
                }
            }
            return s.ToString();
        }
    }
}
