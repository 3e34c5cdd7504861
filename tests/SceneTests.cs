/*
 * Steps each scene's update a frame at a time while a synthesized Enter key goes down and up, then
 * checks the scene's end test. The last two tests load a texture from a temporary file and run the
 * whole game as a separate process. Each scene starts cleared, and the end roll's entries are
 * built the way WinMain builds them, so the frame counts match the game's.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using static Module;

public unsafe class SceneTests
{
    private const byte Enter = 13;

    // One press of Enter held over the given frames of a scene's update, then a frame with it up.
    private static void Press(Action frame, int held = 1)
    {
        Native.Key(Enter, true);
        try
        {
            for (var i = 0; i < held; i++)
            {
                frame();
            }
        }
        finally
        {
            // The key is released in finally, so a failing frame cannot leave Enter down for the
            // tests that follow.
            Native.Key(Enter, false);
        }
        frame();
    }

    [Fact]
    public void TutorialEndsOnTheEighthPressAndItsPanelsStop()
    {
        var f = Native.New<TutState>();
        for (var i = 1; i <= 7; i++)
        {
            // Each press is held for three frames but raises the count at 728 by only one, so the
            // count follows presses, not frames held.
            Press(() => lg(f), held: 3);
            Assert.Equal(i, *(int*)((byte*)f + 728));
        }
        Assert.False(ll(f));
        Press(() => lg(f));
        Assert.True(ll(f));
        for (var i = 0; i < 200; i++)
        {
            lg(f);
        }
        Assert.Equal((300, 300, 345), (*(int*)((byte*)f + 368), *(int*)((byte*)f + 384), *(int*)((byte*)f + 492)));
    }

    [Fact]
    public void GameOverEndsOnEnter()
    {
        var f = Native.New<GameOverState>();
        ln(f);
        Assert.False(ls(f));
        Press(() => ln(f));
        Assert.True(ls(f));
    }

    private static EndRollState* NewEndRoll()
    {
        var f = Native.New<EndRollState>();
        for (var i = 0; i < 12; i++)
        {
            kx((EndRoll*)((byte*)f + 20 + i * 32));
        }
        return f;
    }

    [Fact]
    public void EndRollEndsWhenTheLastEntryReaches580OrOnEnter()
    {
        var f = NewEndRoll();
        for (var i = 0; i < 579; i++)
        {
            kz(f);
        }
        Assert.False(le(f));
        kz(f);
        Assert.True(le(f));
        // A fresh roll, so the Enter check does not depend on the 580 frames already run.
        f = NewEndRoll();
        Press(() => kz(f));
        Assert.True(le(f));
    }

    [Fact]
    public void RankingEndsOnEnter()
    {
        var f = Native.New<RankingDisplay>();
        kq(f);
        Assert.False(ku(f));
        Press(() => kq(f));
        Assert.True(ku(f));
    }

    [Fact]
    public void LoadTextGivesATextureOnlyForAFileThatExists()
    {
        var path = Path.GetTempFileName();
        // The file's content does not matter here. The first call must give a texture, and once
        // the file is gone the second call must leave tex as it was.
        File.WriteAllBytes(path, new byte[] { 66, 77, 0, 0 });
        IDirect3DTexture9* tex = null;
        LoadText(&tex, Native.Ansi(path), 0, 0, 0xFF000000U);
        Assert.True(tex != null);
        File.Delete(path);
        var before = tex;
        LoadText(&tex, Native.Ansi(path), 64, 64, 0U);
        Assert.True(tex == before);
    }

    /// <summary>
    /// Either one Escape or eleven newlines: eight Enter presses for the tutorial, plus one each
    /// for game over, end roll and ranking.
    /// </summary>
    [Theory]
    [InlineData("\u001b")]
    [InlineData("\n\n\n\n\n\n\n\n\n\n\n")]
    public void ProgramExitsOnEscapeOrAfterTheRanking(string keys)
    {
        var start = new ProcessStartInfo("dotnet", "Game.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardError = true,
        };
        using var game = Process.Start(start);
        game.StandardInput.Write(keys);
        game.StandardInput.Close();
        // The sixty-second wait means a game that never quits fails the test instead of hanging
        // the run.
        Assert.True(game.WaitForExit(60000), "the game did not exit");
        Assert.Equal(0, game.ExitCode);
        Assert.Contains("\"Game\" made", game.StandardError.ReadToEnd());
    }
}
