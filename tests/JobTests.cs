/*
 * Checks the menu, the upgrades and the net through the same Game the console start uses. xUnit
 * makes a new instance for each test, so the constructor runs first each time. It clears
 * PlayerPrefs and the scene list, which are static and would otherwise carry over between tests.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        // FindObjectsOfType returns a fresh array, so removing objects inside this loop is
        // allowed.
        foreach (var gameObject in Object.FindObjectsOfType<GameObject>())
            Object.Destroy(gameObject);
    }

    [Fact]
    public void MenuStartShowsSavedTotalsAndSeedsMissingKeys()
    {
        var game = new Game();
        // The constructor has already run Start once, so clearing and resending Start checks it
        // with only TechPoints saved.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TechPoints", 7);
        game.Menu.gameObject.SendMessage("Start");
        Assert.Equal("7 Technology Points", game.Menu.TechPointsTxt.text);
        Assert.Equal("0 Enemies Captured", game.Menu.EnemiesCapturedTxt.text);
        Assert.Equal("1", game.Menu.Weapon2LvlTxt.text);
    }

    [Fact]
    public void UpgradesNeedMoreThanTheCostUpToLevelFive()
    {
        // Set before the Game is built, so the Start sent in its constructor reads 10 points.
        PlayerPrefs.SetInt("TechPoints", 10);
        var game = new Game();
        game.Menu.Btn_UpgradeWeapon_Pressed(2);
        Assert.Equal("1", game.Menu.Weapon2LvlTxt.text);
        PlayerPrefs.SetInt("TechPoints", 400);
        // Five presses each is more than reaching level five needs, so the extra presses check the
        // cap. The final 40 from 400 means 360 points were spent.
        for (var i = 0; i < 5; i++)
        {
            game.Menu.Btn_UpgradeWeapon_Pressed(1);
            game.Menu.Btn_UpgradeWeapon_Pressed(2);
        }
        Assert.Equal("5 5 40 Technology Points", game.Menu.Weapon1LvlTxt.text + " " + game.Menu.Weapon2LvlTxt.text + " " + game.Menu.TechPointsTxt.text);
    }

    [Fact]
    public void UpgradesPanelOpensAndCloses()
    {
        var game = new Game();
        game.Menu.Btn_OpenPanel_UpgradesMenu_Pressed();
        Assert.True(game.Menu.Panel_UpgradesMenu.activeSelf);
        game.Menu.Btn_ClosePanel_UpgradesMenu_Pressed();
        Assert.False(game.Menu.Panel_UpgradesMenu.activeSelf);
    }

    [Fact]
    public void PlayerPrefsInitSeedsMissingKeysAndKeepsSavedOnes()
    {
        var game = new Game();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Weapon1Lvl", 4);
        game.Player.gameObject.SendMessage("Start");
        Assert.Equal(4, PlayerPrefs.GetInt("Weapon1Lvl"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Lvl"));
    }

    [Fact]
    public void NetAtLevelFiveCapturesOneEnemyAShot()
    {
        // Saved before construction so the net's Start sees level five.
        PlayerPrefs.SetInt("Weapon2Lvl", 5);
        var game = new Game();
        // Uses a tag other than "Enemy", and the captured list asserted at the end has only two
        // entries.
        game.Hit("Rock1", "Untagged");
        var enemy = game.Hit("Enemy2", "Enemy");
        // The second enemy hit in the same shot stays enabled, since the player's already-hit flag
        // was set by the first capture.
        Assert.True(game.Hit("Enemy1", "Enemy").GetComponent<EnemyHealthXR>().enabled);
        Assert.False(enemy.GetComponent<Animator>().enabled || enemy.GetComponent<EnemyAttackXR>().enabled
            || enemy.GetComponent<EnemyHealthXR>().enabled || enemy.GetComponent<NavMeshAgent>().enabled);
        // The captured enemy is removed from the scene, not just disabled.
        Assert.DoesNotContain(enemy, Object.FindObjectsOfType<GameObject>());
        // Clearing the flag starts a new shot, so the next enemy can be captured.
        game.Player.Weapon2BeingUsed_AlreadyHitEnemy = false;
        game.Hit("Enemy1", "Enemy");
        Assert.EndsWith("captured: Enemy2 Enemy1", game.Show());
        // Two captures leave 15 TechPoints and an EnemiesCaptured count of 2.
        Assert.Equal(15, PlayerPrefs.GetInt("TechPoints"));
        Assert.Equal(2, PlayerPrefs.GetInt("EnemiesCaptured"));
    }
}
