// The start: does the engine's part, driven by typed lines.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// Builds one Game, prints its status line, then reads console commands until input ends. Each
// known command maps to a menu button, a reset of the player's already-hit flag, or a simulated
// collision with the net. The status line is printed again after each known command. The Game
// constructor wires by hand the references a scene would hold, then sends Start to the menu,
// player and net objects in that order.
var game = new Game();
System.Console.WriteLine(game.Show());
string line;
// ReadLine gives null at end of input, which ends the loop.
while ((line = System.Console.ReadLine()) != null)
{
    // Splits on single spaces only, so "hit  a b" with two spaces gives four words and falls
    // through to the help text.
    var words = line.Split(' ');
    // Split always returns at least one element, so words[0] is safe here even for an empty line.
    if (line == "menu")
        game.Menu.gameObject.SendMessage("Start");
    else if (line == "open")
        game.Menu.Btn_OpenPanel_UpgradesMenu_Pressed();
    else if (line == "close")
        game.Menu.Btn_ClosePanel_UpgradesMenu_Pressed();
    else if (words[0] == "upgrade" && words.Length == 2 && int.TryParse(words[1], out var weapon))
        game.Menu.Btn_UpgradeWeapon_Pressed(weapon);
    else if (line == "shoot")
        game.Player.Weapon2BeingUsed_AlreadyHitEnemy = false;
    else if (words[0] == "hit" && words.Length == 3)
        game.Hit(words[1], words[2]);
    else
    {
        System.Console.WriteLine("commands: menu, open, close, upgrade N, shoot, hit NAME TAG");
        // Skips the status print, so only recognised commands show the new state.
        continue;
    }
    System.Console.WriteLine(game.Show());
}

public class Game
{
    /// <summary>
    /// Field initializers run before the constructor body, so all three objects exist when it wires
    /// them.
    /// </summary>
    public readonly MainMenu Menu = new GameObject("MainMenu").AddComponent<MainMenu>();
    public readonly PlayerShootingXR Player = new GameObject("Player").AddComponent<PlayerShootingXR>();
    public readonly Web Net = new GameObject("Web").AddComponent<Web>();

    public Game()
    {
        Menu.Panel_UpgradesMenu = new GameObject("Panel_UpgradesMenu");
        Menu.Panel_UpgradesMenu.SetActive(false);
        Menu.TechPointsTxt = NewText();
        Menu.EnemiesCapturedTxt = NewText();
        Menu.Weapon1LvlTxt = NewText();
        Menu.Weapon2LvlTxt = NewText();
        // Sits on the player object, so the Start sent to the player also reaches this component.
        Player.gameObject.AddComponent<PlayerPrefsInit>();
        Net.CapturedEnemiesContainer = new GameObject("Container");
        Net.CapturedEnemiesImgPrefab = new GameObject("Img");
        Net.CapturedEnemiesImgPrefab.AddComponent<Image>().sprite = new Sprite { name = "Blank" };
        Net.EnemiesImgs = new[] { new Sprite { name = "Enemy1" }, new Sprite { name = "Enemy2" } };
        // Sends Start to every component on each object, the way the engine would on scene load.
        foreach (var scene in new Component[] { Menu, Player, Net })
            scene.gameObject.SendMessage("Start");
    }

    static Text NewText() => new GameObject("Text").AddComponent<Text>();

    /// <summary>
    /// Simulates an object touching the net: builds an object with the given name, tag and four
    /// components, then sends the net OnTriggerEnter with its Collider. It returns the object so
    /// tests can inspect its components.
    /// </summary>
    public GameObject Hit(string name, string tag)
    {
        var enemy = new GameObject(name) { tag = tag };
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyAttackXR>();
        enemy.AddComponent<EnemyHealthXR>();
        enemy.AddComponent<NavMeshAgent>();
        Net.gameObject.SendMessage("OnTriggerEnter", enemy.AddComponent<Collider>());
        return enemy;
    }

    /// <summary>
    /// The captured part walks the container's child transforms and lists each child's Image sprite
    /// name, in scene order.
    /// </summary>
    public string Show() => string.Join(" | ", Menu.TechPointsTxt.text, Menu.EnemiesCapturedTxt.text, "Weapon1 " + Menu.Weapon1LvlTxt.text,
        "Weapon2 " + Menu.Weapon2LvlTxt.text, Menu.Panel_UpgradesMenu.activeSelf ? "panel open" : "panel closed",
        "captured: " + string.Join(" ", Net.CapturedEnemiesContainer.transform.Cast<Transform>().Select(t => t.GetComponent<Image>().sprite.name)));
}
