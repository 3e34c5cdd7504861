internal unsafe static partial class Module
{
    /// <summary>
    /// Descends into the file's first chunk, which must be a RIFF of form WAVE (kept in pckInRIFF),
    /// reads its 'fmt ' chunk into a block from @new and ascends out of that chunk again. The block's
    /// pointer goes into the 4-byte slot at ppwfxInfo; any failure returns E_FAIL and leaves no block.
    /// </summary>
    public static int ReadMMIO(HMMIO__* hmmioIn, _MMCKINFO* pckInRIFF, tWAVEFORMATEX** ppwfxInfo)
    {
        _MMCKINFO ckIn = default;
        tWAVEFORMATEX pcm = default;
        ushort cbExtra = 0;
        // 1179011410 is 'RIFF', 1163280727 'WAVE' and 544501094 'fmt '; flag 16 is MMIO_FINDCHUNK.
        if (0U != mmioDescend(hmmioIn, pckInRIFF, null, 0U) || *(int*)pckInRIFF != 1179011410 || *(int*)((byte*)pckInRIFF + 8) != 1163280727)
        {
            return -2147467259;
        }
        *(int*)&ckIn = 544501094;
        if (0U != mmioDescend(hmmioIn, &ckIn, pckInRIFF, 16U) || *(uint*)((byte*)&ckIn + 4) < 16U || mmioRead(hmmioIn, (sbyte*)&pcm, 16) != 16)
        {
            return -2147467259;
        }
        // A format that isn't PCM (tag 1) carries cbSize extra bytes after the PCM fields.
        if (*(ushort*)&pcm != 1 && mmioRead(hmmioIn, (sbyte*)&cbExtra, 2) != 2)
        {
            return -2147467259;
        }
        var p = (byte*)@new(18U + cbExtra);
        memcpy(p, &pcm, 16U);
        *(ushort*)(p + 16) = cbExtra;
        if ((cbExtra != 0 && mmioRead(hmmioIn, (sbyte*)(p + 18), cbExtra) != cbExtra) || 0U != mmioAscend(hmmioIn, &ckIn, 0U))
        {
            delete(p);
            return -2147467259;
        }
        *(int*)ppwfxInfo = (int)p;
        return 0;
    }

    /// <summary>
    /// Reads up to cbRead bytes of the data chunk that WaveStartDataRead found, never past what is
    /// left of it, and takes what it read off pckIn's cksize, so the next call goes on from there.
    /// </summary>
    public static int WaveReadFile(HMMIO__* hmmioIn, uint cbRead, byte* pbDest, _MMCKINFO* pckIn, uint* cbActualRead)
    {
        var left = *(uint*)((byte*)pckIn + 4);
        var n = cbRead < left ? cbRead : left;
        *cbActualRead = 0;
        if (mmioRead(hmmioIn, (sbyte*)pbDest, (int)n) != (int)n)
        {
            return -2147467259;
        }
        *(uint*)((byte*)pckIn + 4) = left - n;
        *cbActualRead = n;
        return 0;
    }
}
