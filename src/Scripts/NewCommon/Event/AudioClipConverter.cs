/*
 * Converts between Unity audio samples and a Speex narrowband packet whose first four bytes hold
 * the compressed length as a BitConverter int, in machine byte order. Encoding scales floats to
 * 16-bit integers before passing them to a shared static encoder. Decoding reads the prefix,
 * decodes into a buffer sized for 15 seconds and builds a new AudioClip. Trim cuts recorded
 * samples to whole seconds, and getTime estimates a packet's duration from its byte size.
 */
using UnityEngine;
using NSpeex;
using System;

public class AudioClipConverter
{
    /// <summary>
    /// One encoder and one decoder, held in static fields and shared by every call.
    /// </summary>
    private static SpeexEncoder speexEnc = new SpeexEncoder(BandMode.Narrow);
    private static SpeexDecoder speexDec = new SpeexDecoder(BandMode.Narrow, true);

    public static byte[] AudioClipToBytes(AudioClip clip)
    {
        float[] data = new float[clip.samples];
        clip.GetData(data, 0);
        return AudioClipToBytes(data);
    }

    public static byte[] AudioClipToBytes(float[] data)
    {
        short[] intData = new short[data.Length];

        for (int i = 0; i < data.Length; ++i)
        {
            // Example: 0.5 becomes 16383; samples outside -1..1 are clamped to the short range
            // before the cast.
            intData[i] = (short)Mathf.Clamp((int)(data[i] * short.MaxValue), short.MinValue, short.MaxValue);
        }

        // Output capacity is one byte per input sample plus the 4-byte length header.
        byte[] compBuffer = new byte[data.Length + 4];
        int compSize = speexEnc.Encode(intData, 0, intData.Length, compBuffer, 4, compBuffer.Length - 4);
        // The compressed size goes into bytes 0-3, ahead of the payload written from offset 4.
        byte[] intVar = BitConverter.GetBytes(compSize);
        for (int i = 0; i < 4; i++)
        {
            compBuffer[i] = intVar[i];
        }
        // Copies out only the header plus the bytes actually produced.
        byte[] ret = new byte[compSize + 4];
        Array.Copy(compBuffer, 0, ret, 0, compSize + 4);
        return ret;
    }

    /// <summary>
    /// length -1 sizes the clip from the decoded sample count. Otherwise it uses
    /// frequency*length/channels samples, e.g. 8000*2/1 = 16000 for two seconds of mono.
    /// </summary>
    public static AudioClip BytesToAudioClip(byte[] data, float length = -1, int channels = 1, int frequency = 8000, bool threedimensional = false, float gain = 1)
    {
        float[] unpackData = Decompress(data, channels, frequency);
        AudioClip audioClip;
        if (length == -1)
        {
            audioClip = AudioClip.Create("clip", unpackData.Length / channels, channels, frequency, threedimensional);
        }
        else
        {
            audioClip = AudioClip.Create("clip", (int)(frequency * length / channels), channels, frequency, threedimensional);
        }
        audioClip.SetData(unpackData, 0);        
        return audioClip;
    }

    static float[] Decompress(byte[] data, int channels, int frequency)
    {
         // Room for 15 seconds at the given rate and channel count: 1*15*8000 = 120000 shorts for
         // the defaults.
         short[] decData = new short[channels*15*frequency];
         byte[] intVar = new byte[4];
         for (int i = 0; i < 4; i++)
         {
            intVar[i] = data[i];
         }
        int compSize = BitConverter.ToInt32(intVar, 0);
        int decDataLen = speexDec.Decode(data, 4, compSize, decData, 0, false);

       float[] ret = new float[decDataLen];
        for (int i = 0; i < decDataLen; ++i)
        {
            // Divides by 32767, the same scale used when encoding, to map back to about -1..1.
            ret[i] = decData[i] / 32767.0f;
        }
        return ret;
    }

    public static float[] Trim(AudioClip audioClip, float costTime)
    {
        // Rounds up to whole seconds, so 2.3 s keeps 3 s of samples; zero or negative time returns
        // null.
        int costTiming = Mathf.CeilToInt(costTime);
        if (costTiming > 0)
        {
            // Samples per second, e.g. 80000 samples over 10 s gives 8000; the sample count is
            // capped at the clip's length.
            float rate = audioClip.samples / audioClip.length;
            float[] data = new float[audioClip.samples];
            audioClip.GetData(data, 0);
            int sameples = Mathf.CeilToInt(rate * costTiming);
            sameples = sameples <= audioClip.samples ? sameples : audioClip.samples;
            float[] trimData = new float[sameples];
            Array.Copy(data, trimData, sameples);
            return trimData;
        }
        return null;
    }

    public static int getTime(byte[] datas,int frequency = 8000)
    {
        int secs = 0;
        // Treats each payload byte as four samples, then rounds half up to seconds. For example, a
        // 5004-byte packet gives 20000 samples: 2 s with a 4000 remainder, which is not below
        // 4000, so 3 s.
        int ttol = (datas.Length - 4) * 4;
        secs = ttol / frequency + (ttol % frequency < frequency / 2 ? 0 : 1);
        return secs;
    }
}
