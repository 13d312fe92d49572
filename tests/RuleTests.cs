/*
 * Checks two parts that the scene relies on: the EventCenter registry of listeners keyed by
 * EventDefine, and the data that GameManager keeps through PlayerPrefs.
 */
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void EventCenterCallsEachListenerOfItsKeyUntilRemoved()
    {
        int calls = 0, score = 0;
        CallBack one = () => calls += 1;
        CallBack ten = () => calls += 10;
        CallBack<int> scored = value => score = value;
        // Broadcasting a key that has no listeners must not throw.
        EventCenter.Broadcast(EventDefine.DecidePath);
        EventCenter.AddListener(EventDefine.DecidePath, one);
        EventCenter.AddListener(EventDefine.DecidePath, ten);
        EventCenter.AddListener(EventDefine.AddScore, scored);

        EventCenter.Broadcast(EventDefine.DecidePath);
        EventCenter.Broadcast(EventDefine.AddScore, 5);
        // Both listeners on one key run, giving 1 + 10 = 11.
        Assert.Equal((11, 5), (calls, score));

        EventCenter.RemoveListener(EventDefine.DecidePath, one);
        EventCenter.Broadcast(EventDefine.DecidePath);
        // After one is removed, only the other adds 10, so 11 becomes 21.
        Assert.Equal(21, calls);
        EventCenter.RemoveListener(EventDefine.DecidePath, ten);
        EventCenter.RemoveListener(EventDefine.AddScore, scored);
        EventCenter.Broadcast(EventDefine.DecidePath);
        EventCenter.Broadcast(EventDefine.AddScore, 7);
        // Once every listener is removed, broadcasting changes nothing.
        Assert.Equal((21, 5), (calls, score));
    }

    [Fact]
    public void GameManagerSavesMusicDiamondsAndUnlocksAndResetsThem()
    {
        Program.Start();
        GameManager manager = GameManager.Instance;
        Assert.True(manager.GetIsMusicOn());
        Assert.True(manager.GetStoryUnlocked(0));
        Assert.False(manager.GetStoryUnlocked(2));

        manager.SetIsMusicOn(false);
        manager.SetAllDiamond(300);
        // SetAllDiamond adds its argument, so 300 and then -120 leave 180.
        manager.SetAllDiamond(-120);
        manager.SetStoryUnlocked(2);
        Assert.False(manager.GetIsMusicOn());
        Assert.Equal(180, manager.GetAllDiamond());
        Assert.True(manager.GetStoryUnlocked(2));

        // Resetting turns music back on, sets diamonds to zero and relocks story 2, while story 0
        // stays unlocked.
        manager.ResetData();
        Assert.True(manager.GetIsMusicOn());
        Assert.Equal(0, manager.GetAllDiamond());
        Assert.False(manager.GetStoryUnlocked(2));
        Assert.True(manager.GetStoryUnlocked(0));
    }
}
