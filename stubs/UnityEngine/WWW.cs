// Stand-in for the engine's WWW (not the real engine): no network; a file:// address or path of an existing file gives a texture (a PNG's own size, else 2 x 2), anything else gives no texture. Done after one frame.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        readonly int frame = Engine.frame;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            if (File.Exists(path))
            {
                byte[] head = new byte[24];
                int read;
                using (FileStream file = File.OpenRead(path))
                {
                    read = file.Read(head, 0, head.Length);
                }
                bool png = read == 24 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G';
                texture = png ? new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) : new Texture2D(2, 2);
            }
        }

        public bool isDone
        {
            get { return Engine.frame > frame; }
        }

        public Texture2D texture { get; }

        static int BigEndian(byte[] b, int at)
        {
            return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
        }
    }
}
