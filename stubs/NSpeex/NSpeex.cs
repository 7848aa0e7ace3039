// Stand-in for NSpeex (Speex voice codec for .NET): a plain lossy codec, not Speex. Each byte holds the mean of 4 samples,
// mu-law coded (the 4 samples a byte that the game's AudioClipConverter.getTime counts on); decoding repeats it 4 times.
using System;

namespace NSpeex
{
    public enum BandMode { Narrow }

    public class SpeexEncoder
    {
        public SpeexEncoder(BandMode mode) { }

        // Encodes inCount samples; returns the number of bytes written (at most outCount).
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount)
        {
            int n = Math.Min((inCount + 3) / 4, outCount);
            for (int i = 0; i < n; i++)
            {
                int sum = 0, cnt = 0;
                for (int k = 4 * i; k < 4 * i + 4 && k < inCount; k++, cnt++) sum += inData[inOffset + k];
                outData[outOffset + i] = MuLaw.Encode(sum / cnt);
            }
            return n;
        }
    }

    public class SpeexDecoder
    {
        public SpeexDecoder(BandMode mode, bool enhanced = true) { }

        // Decodes inCount bytes; returns the number of samples written (as many as fit in outData). A lost frame gives silence.
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame)
        {
            int n = Math.Min(inCount * 4, outData.Length - outOffset);
            for (int i = 0; i < n; i++) outData[outOffset + i] = lostFrame ? (short)0 : MuLaw.Decode(inData[inOffset + i / 4]);
            return n;
        }
    }

    static class MuLaw
    {
        const int Bias = 0x84, Clip = 32635;

        public static byte Encode(int s)
        {
            int sign = s < 0 ? 0x80 : 0;
            if (s < 0) s = -s;
            s = Math.Min(s, Clip) + Bias;
            int exp = 7;
            for (int mask = 0x4000; (s & mask) == 0 && exp > 0; mask >>= 1) exp--;
            int mant = (s >> (exp + 3)) & 0x0F;
            return (byte)~(sign | (exp << 4) | mant);
        }

        public static short Decode(byte b)
        {
            int u = ~b & 0xFF;
            int s = (((u & 0x0F) << 3) + Bias) << ((u >> 4) & 7);
            return (short)((u & 0x80) != 0 ? Bias - s : s - Bias);
        }
    }
}
