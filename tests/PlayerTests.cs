/*
 * Plays the game through Player's typed commands and checks scene changes, the generated map, tile
 * selection, building costs and income, turns and the end score, saving and loading, and the
 * camera controls. Each test begins again from the menu through Play, then adds commands with Type
 * and reads results from GameVar, named objects' texts and the captured console. Later commands in
 * a test act on whatever earlier ones left.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one class, so that the tests run one at a time: the game keeps its state in statics
public class PlayerTests
{
    // starts the game at the menu and types the commands; returns what the console showed
    static StringWriter Play(params string[] commands)
    {
        // The console is captured before Start, so every line printed from then on, such as
        // "(sound) SelectSound", can be searched.
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        Player.Start();
        Type(commands);
        return console;
    }

    static void Type(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    /// <summary>
    /// First throws when no object has the name, failing the test at that point.
    /// </summary>
    static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    [Fact]
    public void MenuOpensTheGameSettingsScoresAndThePage()
    {
        // The About button's page shows up only as a console line; Settings then changes the
        // scene.
        StringWriter console = Play("click AboutButton", "click SettingsButton");
        Assert.Contains("(browser) http://www.zalvara.example/polytown.html", console.ToString());
        Assert.Equal("SettingsScene", Engine.Scene);
        Type("click MenuButton");
        Assert.Equal("MenuScene", Engine.Scene);
        Type("click ScoresButton");
        Assert.Equal("ScoresScene", Engine.Scene);
        Type("click MenuButton", "click NewGameButton");
        Assert.Equal("Game", Engine.Scene);
        // 20 rows of 20 cells, matching the World settings the loading scene is given.
        Assert.Equal(20, GameVar.MapArray.Length);
        Assert.All(GameVar.MapArray, row => Assert.Equal(20, row.Length));
    }

    [Fact]
    public void WorldHasTheCastleInTheMiddleAndATileOnEachCell()
    {
        Play("click NewGameButton");
        string[][] map = GameVar.MapArray;
        // Cell 10,10 is the middle of the 20 by 20 map; its four neighbours are grass.
        Assert.Equal("ca", map[10][10]);
        Assert.All(new[] { map[9][10], map[11][10], map[10][9], map[10][11] }, code => Assert.Equal("g", code));
        Assert.All(map.SelectMany(row => row), code => Assert.Contains(code, new[] { "wa", "g", "ca" }));
        AssertEachCellDrawnByOneTileOfItsCode();
    }

    static void AssertEachCellDrawnByOneTileOfItsCode()
    {
        Transform[] tiles = Engine.Objects.Where(o => o.GetComponent<SelectTile>() != null).Select(o => o.transform).ToArray();
        // 400 distinct positions means one tile on each of the 20 by 20 cells, none doubled.
        Assert.Equal(400, tiles.Select(t => (t.position.x, t.position.z)).Distinct().Count());
        // Halving a tile's x and z gives its cell: a tile at (22, 0, 20) belongs to map[11][10].
        Assert.All(tiles, t => Assert.Equal(GameVar.MapArray[(int)t.position.x / 2][(int)t.position.z / 2], t.gameObject.name));
        Assert.All(tiles, t => Assert.Equal(0, t.position.y));
    }

    [Fact]
    public void TapSelectsATileAndAClickOnTheUIKeepsIt()
    {
        StringWriter console = Play("click NewGameButton", "tap 11 10");
        Assert.Contains("(sound) SelectSound", console.ToString());
        Assert.Equal("Just some grass", Text("Info"));
        Assert.Equal(new[] { "farm\n$10", "houses\n$10", "Mine\n$15" }, new[] { Text("Text1"), Text("Text2"), Text("Text3") });
        // The ring sits over the tapped cell: row 11 times the two-unit cell width is 22.
        Assert.Equal(22, Find("SelectionRing").transform.position.x);
        // The turn button, a missing name and an off-map tap all leave the selection and its build
        // options unchanged.
        Type("click NextTurnBtn", "click Nope", "tap 20 0");
        Assert.Contains("No Nope on the screen", console.ToString());
        Assert.Contains("No cell 20,0 on the map", console.ToString());
        Assert.Equal("farm\n$10", Text("Text1"));
        Type("tap 10 10");
        Assert.Equal("Castle\nthe capital of PolyTown!", Text("Info"));
        Assert.Equal("", Text("Text1"));
        Assert.Equal(20, Find("SelectionRing").transform.position.x);
    }

    [Fact]
    public void BuildingPaysAndCountsOnlyStaffedWorkPlaces()
    {
        // The farm costs $10, taking the starting $100 to $90 with no income yet.
        StringWriter console = Play("click NewGameButton", "tap 11 10", "click Button1");
        Assert.Equal("fa", GameVar.MapArray[11][10]);
        Assert.Equal("fa", Physics.OverlapBox(new Vector3(22, 0, 20), new Vector3(0.1f, 0.1f, 0.1f), Quaternion.identity).Single().gameObject.name);
        Assert.Equal("$90 ($0/turn)", Text("MoneyText"));
        Type("tap 9 10", "click Button2");
        // The houses cost another $10 and bring 10 people and $10 a turn.
        Assert.Equal("Pop: 10", Text("PopText"));
        Assert.Equal("$80 ($10/turn)", Text("MoneyText"));
        Type("tap 11 10", "click Button2", "tap 10 9", "click Button1");
        Assert.Equal("tm", GameVar.MapArray[11][10]);
        // Upgrading the farm to a textile mill and building a new farm at 10,9 takes $80 down to
        // $30, while income stays at $10.
        Assert.Equal("$30 ($10/turn)", Text("MoneyText"));
        Type("tap 10 9", "click Button2", "wait 10");
        // Ten frames of 0.1 seconds keep the warning up; ten more clear it.
        Assert.Equal("insufficient funds", Text("WarningText"));
        Assert.Contains("(sound) ErrorSound", console.ToString());
        Type("wait 10");
        Assert.Equal("", Text("WarningText"));
        // The next turn pays $10, giving $40; the farm upgrade then fails for want of another farm
        // and the cell stays "fa".
        Type("click NextTurnBtn", "click Button2");
        Assert.Equal("Farm needed", Text("WarningText"));
        Assert.Equal("fa", GameVar.MapArray[10][9]);
        Assert.Equal("$40 ($10/turn)", Text("MoneyText"));
    }

    [Fact]
    public void NextTurnPaysTheIncomeAndTheLastTurnEndsTheGameForANewOne()
    {
        Play("click NewGameButton", "tap 11 10", "click Button1", "tap 9 10", "click Button2", "click NextTurnBtn");
        // $100 less $10 for the farm and $10 for the houses, plus $10 income, gives $90 after the
        // first turn.
        Assert.Equal("$90 ($10/turn)", Text("MoneyText"));
        Assert.Equal("Turn 1 of 20", Text("TurnText"));
        // Nineteen more turns reach the limit of 20 set in the Game scene, which moves to EndGame.
        Type(Enumerable.Repeat("click NextTurnBtn", 19).ToArray());
        Assert.Equal("EndGame", Engine.Scene);
        Assert.Equal("score\n20\nincome\n10\npopulation\n10\nMoney left over\n270\n", Text("EndGameText"));
        Type("click Exit");
        Assert.Equal("MenuScene", Engine.Scene);
        Type("click NewGameButton");
        // Turn and score start at zero again, so the finished game leaves nothing behind.
        Assert.Equal("Turn 0 of 20", Text("TurnText"));
        Assert.Equal("Score: 0", Text("LevelText"));
    }

    [Fact]
    public void LoadGameBringsBackTheGameSavedAtNextTurn()
    {
        // Two Button1 clicks build a farm and then upgrade it to "f2", and ending the turn saves
        // the game.
        Play("click NewGameButton", "tap 11 10", "click Button1", "click Button1", "click NextTurnBtn", "click MenuButton");
        // Rows are copied, so the expected map stays as it was whatever the new game does to
        // GameVar's arrays.
        string[][] map = GameVar.MapArray.Select(row => row.ToArray()).ToArray();
        Type("click NewGameButton", "click MenuButton", "click LoadGameButton");
        Assert.Equal(map, GameVar.MapArray);
        Assert.Equal("f2", map[11][10]);
        AssertEachCellDrawnByOneTileOfItsCode();
        // $100 less the farm and its upgrade leaves $70.
        Assert.Equal("$70 ($0/turn)", Text("MoneyText"));
        Assert.Equal("Turn 1 of 20", Text("TurnText"));
    }

    [Fact]
    public void LoadGameWithNoSavedGameStartsANewOne()
    {
        Play("click NewGameButton", "tap 11 10", "click Button1", "click MenuButton");
        // Removing the saved file leaves nothing to load, so the game starts fresh with the castle
        // and $100.
        File.Delete("PlayerPrefs.txt");
        Type("click LoadGameButton");
        Assert.Equal("Game", Engine.Scene);
        Assert.Equal("ca", GameVar.MapArray[10][10]);
        Assert.Equal("$100 ($0/turn)", Text("MoneyText"));
    }

    [Fact]
    public void SliderSetsTheCameraHeightDragMovesItAndSetting1HidesTheSlider()
    {
        Play("click NewGameButton", "slide HeightSlider 40", "drag 5 0");
        Vector3 camera = Find("Camera").transform.position;
        // Rounded because the camera moves in floats; the slider lifts it to height 40 and the
        // drag shifts x and z away from the starting (20, 20, 0).
        Assert.Equal(new[] { 10, 40, -10 }, new[] { camera.x, camera.y, camera.z }.Select(Mathf.RoundToInt));
        Assert.Contains("HeightSlider: 40", Player.Screen());
        Type("click MenuButton", "click SettingsButton", "toggle Setting1", "click MenuButton", "click NewGameButton");
        // With Setting1 toggled, the new game no longer shows the height slider at all.
        Assert.DoesNotContain("HeightSlider", Player.Screen());
    }
}
