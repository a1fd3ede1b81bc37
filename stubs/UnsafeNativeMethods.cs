// Stand-in for the native key library that DesUtil calls through UnsafeNativeMethods.getKey().
// That library is not available, so this returns its own 8-character ANSI DES key: skins
// encrypted by this build decrypt with it, skins encrypted with the original key do not.
namespace AndroidSkinTool.Forms
{
    using System;
    using System.Runtime.InteropServices;

    internal static class UnsafeNativeMethods
    {
        private const string KDesKey = "SkinTool";

        private static IntPtr mKey = IntPtr.Zero;

        /// <summary>
        /// A pointer to the key as a zero-terminated ANSI string. It is allocated once and lives as
        /// long as the process, as the native library's static key would.
        /// </summary>
        public static IntPtr getKey()
        {
            if (mKey == IntPtr.Zero)
            {
                mKey = Marshal.StringToHGlobalAnsi(KDesKey);
            }
            return mKey;
        }
    }
}
