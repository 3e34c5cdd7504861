/*
 * Checks the vector and matrix helpers by the numbers they return, and the laser, bit and missile
 * steps by the fields they write. Every object comes cleared from Native.New, so any field a step
 * leaves alone reads 0.
 */
using Xunit;
using static Module;

public unsafe class WeaponTests
{
    private static float F(void* p, int offset) => *(float*)((byte*)p + offset);

    [Fact]
    public void VectorsChangeOnlyWhatTheyReturn()
    {
        var a = Native.New<D3DXVECTOR3>();
        var b = Native.New<D3DXVECTOR3>();
        var n = Native.New<D3DXVECTOR3>();
        ih(a, 1, 2, 3);
        ih(b, 4, 6, 8);
        // With a = (1,2,3) and b = (4,6,8), n must get (5,8,11) and then (-3,-4,-5) while a keeps
        // its values. After that, ik, il and im change a in place and return it.
        Assert.True(io(a, n, b) == n && F(n, 0) == 5 && F(n, 4) == 8 && F(n, 8) == 11);
        Assert.True(ip(a, n, b) == n && F(n, 0) == -3 && F(n, 4) == -4 && F(n, 8) == -5);
        Assert.True(F(a, 0) == 1 && F(a, 4) == 2 && F(a, 8) == 3);
        Assert.Equal(4 + 12 + 24, D3DXVec3Dot(a, b));
        Assert.True(ik(a, b) == a && F(a, 0) == 5 && F(a, 4) == 8 && F(a, 8) == 11);
        Assert.True(il(a, b) == a && F(a, 0) == 1 && F(a, 4) == 2 && F(a, 8) == 3);
        Assert.True(im(a, 2) == a && F(a, 0) == 2 && F(a, 4) == 4 && F(a, 8) == 6);
        ih(b, 3, 4, 12);
        // 3² + 4² + 12² = 169, whose square root is 13.
        Assert.Equal(13, D3DXVec3Length(b));
    }

    [Fact]
    public void IdentityOverwritesWhatTheMatrixHeld()
    {
        var m = Native.New<D3DXMATRIX>();
        // With 0x41 in every byte, no entry is 0 or 1, so the loop fails on any entry that
        // D3DXMatrixIdentity does not write. Indices 0, 5, 10 and 15 are the diagonal.
        Module.memset(m, 0x41, 64U);
        Assert.True(D3DXMatrixIdentity(m) == m);
        for (var i = 0; i < 16; i++)
        {
            Assert.Equal(i % 5 == 0 ? 1f : 0f, F(m, i * 4));
        }
    }

    // LaserEX's constructor is not in this part: its particles and beam points are built in place.
    private static LaserEX* NewLaser()
    {
        var f = Native.New<LaserEX>();
        for (var n = 0; n < 100; n++)
        {
            ir(mf(f) + n);
        }
        for (var n = 0; n < 4; n++)
        {
            mb(me(f) + n);
        }
        mc(f);
        return f;
    }

    [Fact]
    public void BeamGrowsOnlyWhileFiringUpTo100()
    {
        var f = NewLaser();
        *(float*)((byte*)f + 9752) = 25;
        // Before mp, mm leaves the length at 0. After it, each call adds the 25 set at 9752, and
        // the length stops at 100.
        mm(f);
        Assert.Equal(0, mj(f));
        mp(f);
        Assert.True(mo(f));
        for (var i = 1; i <= 4; i++)
        {
            mm(f);
            Assert.Equal(25 * i, mj(f));
        }
        mm(f);
        Assert.Equal(100, mj(f));
        Assert.Equal(-100, F(f, 9696));
    }

    [Fact]
    public void LaserIsSpentAfter220FramesOfParticles()
    {
        var f = NewLaser();
        *(float*)((byte*)f + 9676) = -100;
        // With the length at -100, a particle lands at -100 × (rand() % 1000) / 1000, so a roll of
        // 500 gives -50.
        mq(f);
        for (var n = 0; n < 100; n++)
        {
            var p = mf(f) + n;
            Assert.NotEqual(-1, *(int*)((byte*)p + 16));
            Assert.InRange(F(p, 8), -100f, 0f);
        }
        // Frames 2 to 219 are 218 calls, 219 in all, giving 21900 counts, short of 22000. The
        // 220th call reaches it.
        for (var frame = 2; frame < 220; frame++)
        {
            mq(f);
        }
        Assert.False(mk(f));
        mq(f);
        Assert.True(mk(f));
        mc(f);
        Assert.False(mk(f));
    }

    [Fact]
    public void BitsTakeTheRatesOfTheirDirection()
    {
        var rates = new[] { (-0.01f, 0.01f), (0.01f, -0.01f), (0.01f, 0.01f), (-0.01f, -0.01f) };
        var m = Native.New<D3DXMATRIX>();
        var bit = Native.New<Bit>();
        for (var n = 0; n < 4; n++)
        {
            nf(bit, m, n);
            Assert.Equal(rates[n], (F(bit, 80), F(bit, 84)));
        }
        *(float*)((byte*)bit + 80) = 7;
        // Direction 4 is past the table, and the rates must keep the 7 just written and the -0.01
        // left by direction 3.
        nf(bit, m, 4);
        Assert.Equal((7f, -0.01f), (F(bit, 80), F(bit, 84)));
        Assert.Equal((int)m, *(int*)((byte*)bit + 64));
    }

    [Fact]
    public void MissileCounterCyclesFrom0To6()
    {
        var missile = Native.New<Missile>();
        var target = Native.New<D3DXMATRIX>();
        // hs is process-wide, so it is reset to 0 first. The seventh call wraps it back to 0.
        hs = 0;
        for (var i = 1; i <= 6; i++)
        {
            no(missile, target);
            Assert.Equal(i, nh());
        }
        no(missile, target);
        Assert.Equal(0, nh());
        Assert.Equal((int)target, *(int*)missile);
    }
}
