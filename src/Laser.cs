internal unsafe static partial class Module
{
    /// <summary>
    /// One frame's step of particle n (mq calls it for all 100). A free particle (-1 at 16) is set at a
    /// random point along the beam's current length, the z at 9676 that mm grows; a live one drifts up
    /// and its size at 12 falls until ir frees it again. Each call counts the laser's life at 9760
    /// once, so 220 frames of mq bring it to the 22000 that mk waits for.
    /// </summary>
    public static void mr(LaserEX* f, int n)
    {
        var p = mf(f) + n;
        *(int*)((byte*)f + 9760) = *(int*)((byte*)f + 9760) + 1;
        if (*(int*)((byte*)p + 16) == -1)
        {
            ih((D3DXVECTOR3*)p, 0, 0, *(float*)((byte*)f + 9676) * (rand() % 1000) / 1000);
            *(int*)((byte*)p + 16) = 0;
        }
        else
        {
            *(float*)((byte*)p + 4) = *(float*)((byte*)p + 4) + 0.05f;
            *(float*)((byte*)p + 12) = *(float*)((byte*)p + 12) - 0.05f;
            if (*(float*)((byte*)p + 12) <= 0)
            {
                ir(p);
            }
        }
    }
}
