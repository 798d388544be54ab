/*
 * Produces identifiers, either 32-hex-digit GUID strings with an optional prefix or non-negative
 * random ints drawn from one shared Random.
 */
using System;
using System.Windows.Forms;

namespace ValnoLiaLog
{
    public static class UnicityNo
    {
        private static readonly Random SharedRandom = new Random();

        public static string GetUnicityNo() {
            return  Guid.NewGuid().ToString( "N" );
        }

        public static string GetUnicityNo(string leadCode) {
          return leadCode + GetUnicityNo();
        }
        public static int GetUniNoByRD() {
            System.Threading.Thread.Sleep(1);
            // Random is not thread-safe, so concurrent callers take turns on the shared instance
            // through this lock.
            lock (SharedRandom) {
                return SharedRandom.Next();
            }
        }
    }
}
