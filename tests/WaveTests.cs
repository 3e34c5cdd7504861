/*
 * Builds RIFF files byte by byte, writes them to a temporary path and checks what the
 * CWaveSoundRead object made with og gives back. It checks the format block through its first int,
 * the data read in pieces, a full reread after oj, and a zero slot when the file is not a WAVE or
 * is missing.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Module;

public unsafe class WaveTests
{
    /// <summary>
    /// A chunk is its id, its length as BitConverter's four bytes, the data, and one zero byte when
    /// the length is odd. The 3-byte junk chunk therefore takes 4 + 4 + 3 + 1 = 12 bytes.
    /// </summary>
    private static byte[] Chunk(string id, byte[] data) =>
        System.Text.Encoding.ASCII.GetBytes(id).Concat(BitConverter.GetBytes(data.Length)).Concat(data).Concat(new byte[data.Length % 2]).ToArray();

    [Fact]
    public void ReaderReadsFormatAndDataAndRefusesWhatIsNoWave()
    {
        var pcm = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        var format = new byte[] { 1, 0, 1, 0, 0x40, 0x1F, 0, 0, 0x80, 0x3E, 0, 0, 2, 0, 16, 0 };
        // A junk chunk sits between fmt and data, so the data read has to skip it. The format's
        // tag 1 means ReadMMIO reads no cbSize after its 16 bytes.
        var body = System.Text.Encoding.ASCII.GetBytes("WAVE").Concat(Chunk("fmt ", format)).Concat(Chunk("junk", new byte[3])).Concat(Chunk("data", pcm)).ToArray();
        var path = Path.GetTempFileName();
        File.WriteAllBytes(path, Chunk("RIFF", body));
        var r = og(Native.New<CWaveSoundRead>());
        var buf = stackalloc byte[16];
        uint got;

        Assert.Equal(0, oi(r, Native.Ansi(path)));
        var wfx = (byte*)*(int*)r;
        Assert.Equal((1, 1, 8000, 16), (*(ushort*)wfx, *(ushort*)(wfx + 2), *(int*)(wfx + 4), *(ushort*)(wfx + 14)));
        Assert.Equal(0, ok(r, 6U, buf, &got));
        Assert.Equal(6U, got);
        // Only 4 of the 10 data bytes are left, so asking for 16 gives 4, and the next call gives
        // 0.
        Assert.Equal(0, ok(r, 16U, buf + 6, &got));
        Assert.Equal(4U, got);
        Assert.Equal(0, ok(r, 16U, buf + 10, &got));
        Assert.Equal(0U, got);
        Assert.Equal(pcm, new Span<byte>(buf, 10).ToArray());
        Assert.Equal(0, oj(r));
        Assert.Equal(0, ok(r, 16U, buf, &got));
        Assert.Equal(10U, got);
        Assert.Equal(pcm, new Span<byte>(buf, 10).ToArray());
        oh(r);
        Assert.Equal(0, *(int*)r);

        File.WriteAllBytes(path, Chunk("RIFF", System.Text.Encoding.ASCII.GetBytes("AVI ")));
        Assert.Equal(-2147467259, oi(r, Native.Ansi(path)));
        Assert.Equal(0, *(int*)r);
        oh(r);
        File.Delete(path);
        Assert.Equal(-2147467259, oi(r, Native.Ansi(path)));
        Assert.Equal(0, *(int*)r);
        oh(r);
    }
}
