/*
 * Declares P/Invoke bindings to the native VMWH.dll for counting cards and reading free and total
 * local and system video memory by card id.
 */
using System.Runtime.InteropServices;

namespace VidMemWatch
{
    public class VMWH
    {
        [DllImport("VMWH.dll", EntryPoint="Init")]
        public static extern bool Init();

        [DllImport("VMWH.dll", EntryPoint="GetCardCount")]
        public static extern int GetCardCount();
        
        /// <summary>
        /// free and total are passed by pointer and filled in by the native call.
        /// </summary>
        [DllImport("VMWH.dll", EntryPoint="GetLocalVideoRam")]
        public static extern bool GetLocalVideoRam(int id, ref int free, ref int total);
        
        [DllImport("VMWH.dll", EntryPoint="GetSystemVideoRam")]
        public static extern bool GetSystemVideoRam(int id, ref int free, ref int total);
        
        [DllImport("VMWH.dll", EntryPoint="Close")]
        public static extern bool Close();
    }
}
