// Stand-in for the company library's security helper (SolvoRio.Library_Resources), which no registry
// serves: a plain reversible cipher (ROT47) written fresh, so the same call encodes and decodes.
using System.Text;

namespace SolvoRio.Library_Resources
{
    public static class RASecurity
    {
        public static string EnDecrypt(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                result.Append(c >= '!' && c <= '~' ? (char)('!' + (c - '!' + 47) % 94) : c);
            }
            return result.ToString();
        }
    }
}
