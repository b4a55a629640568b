/*
 * After one boot by Play.Game, loads each saved level index into the game scene and spells its
 * slotted answers, expecting the success panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EveryLevelCanBeFinished()
    {
        Play.Game(0);
        for (int n = 0; n < Common.MAX_LEVEL; n++)
        {
            Common.SetInt(Common.CURR_LEVEL, n);
            SceneManager.LoadScene("GameScene");
            Program.Settle();
            Assert.True(Play.Finish(n).Contains("panel: success"), "level_" + n + " cannot be finished");
        }
    }
}
