/*
 * Pairs an image file name with a mask-only flag, which the one-argument constructor leaves false;
 * ToString returns just the name.
 */
namespace AndroidSkinTool
{
    public class PngFile
    {
        public string fileName;
        public bool useMaskOnly;

        public PngFile(string fileName)
        {
            this.fileName = fileName;
            this.useMaskOnly = false;
        }

        public PngFile(string fileName, bool useMaskOnly)
        {
            this.fileName = fileName;
            this.useMaskOnly = useMaskOnly;
        }

        public override string ToString()
        {
            return this.fileName;
        }
    }
}
