/*
 * Pairs a 32-bit unsigned address with a 32-bit size as public fields.
 */
namespace PagerProgram.Pelbenor
{
    public struct IMAGE_DATA_DIRECTORY
    {
        public uint VirtualAddress;
        public uint Size;
    }
}
