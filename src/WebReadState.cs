/*
 * Bundles a web request, a read stream, a byte buffer and a memory stream into one object of
 * public fields with no behavior.
 */
using System.Windows;
using System.Net;
using System.IO;

namespace RecipleModule
{
    /// <summary>
    /// 异步读取状态
    /// </summary>
    internal class WebReadState
    {
        public WebRequest webRequest;
        public MemoryStream memoryStream;
        public Stream readStream;
        public byte[] buffer;

    }   // end class WebReadState
}
