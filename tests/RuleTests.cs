/*
 * xUnit tests for three game services: a SaveManager round trip through its static arrays,
 * TimerManager one-shot and repeating callbacks driven by explicit time steps, and PoolManager
 * handing back returned objects. SaveManager state is static, so values written by one run persist
 * into the next load.
 */
using System.Collections.Generic;
using Xunit;

public class RuleTests
{
    [Fact]
    public void SavedArraysComeBackUnderTheirOwnNames()
    {
        SaveManager.LoadData();
        SaveManager.levelUnlock[20] = 1;
        SaveManager.S_AddExp[2] = 1;
        SaveManager.S_AddCoin[0] = 1;
        SaveManager.Ach[2] = 2;
        SaveManager.SaveData();
        // Swapping in zeroed arrays means the asserts below pass only if LoadData refills each
        // array from what SaveData wrote.
        SaveManager.levelUnlock = new int[25];
        SaveManager.S_AddExp = new int[20];
        SaveManager.S_AddCoin = new int[20];
        SaveManager.Ach = new int[3];
        SaveManager.LoadData();
        Assert.Equal(1, SaveManager.levelUnlock[20]);
        Assert.Equal(new[] { 0, 0, 1 }, SaveManager.S_AddExp[0..3]);
        Assert.Equal(new[] { 1, 0 }, SaveManager.S_AddCoin[0..2]);
        Assert.Equal(new[] { 0, 0, 2 }, SaveManager.Ach);
    }

    [Fact]
    public void TimersFireOnceOrRepeatKeepingTheOvershoot()
    {
        var fired = new List<string>();
        var timers = new TimerManager();
        timers.Invoke(1f, () => fired.Add("once"));
        timers.Invoke(1f, () => fired.Add("repeat"), true);
        // For the repeating timer, 2.5 seconds against a 1-second interval fires it once and
        // carries 1.5 seconds. The next Update(0) fires it again, leaving 0.5, so the third fires
        // nothing.
        timers.Update(2.5f);
        timers.Update(0f);
        timers.Update(0f);
        Assert.Equal(new[] { "once", "repeat", "repeat" }, fired);
        timers.Clear();
        // Clear drops both timers, so five more seconds adds nothing and the count stays at three.
        timers.Update(5f);
        Assert.Equal(3, fired.Count);
    }

    [Fact]
    public void PoolReusesWhatWasReturned()
    {
        var pools = new PoolManager();
        var first = pools.Spawn("effect/", "penjian");
        Assert.Equal("penjian", first.name);
        pools.UnSpawn(first);
        Assert.False(first.activeSelf);
        Assert.Same(first, pools.Spawn("effect/", "penjian"));
        Assert.True(first.activeSelf);
        // The only pooled instance is active again, so this spawn has to create a new object.
        Assert.NotSame(first, pools.Spawn("effect/", "penjian"));
    }
}
