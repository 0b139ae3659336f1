// Stand-in for Windows Phone's System.Windows.Media.Imaging.BitmapImage:
// it keeps the image's bytes, where the phone decodes them for display.
using System.IO;

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        private byte[] _source;

        public BitmapImage()
        {
        }

        public void SetSource(Stream streamSource)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                streamSource.CopyTo(memoryStream);
                _source = memoryStream.ToArray();
            }
        }
    }
}
