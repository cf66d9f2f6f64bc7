/*
 * Holds the game state shared across scenes in static fields, and saves or restores the map and
 * economy values through PlayerPrefs. Save flattens the map into one string, and Load rebuilds it
 * row by row using the saved Length, so both must keep the same layout.
 */
using UnityEngine;

public class GameVar : MonoBehaviour
{
    public static bool LoadGame;
    public static Vector2 TouchDist;
    public static string[][] MapArray;
    public static int Length;
    public static int Width;
    public static bool MouseOnPanel;
    public static Vector2 Selected;
    public static bool TileSelected;
    public static string TileType;
    public static int population;
    public static int money;
    public static int income;
    public static int score;
    public static int Turn;
    public static int MaxTurns;
    public static int JobsOpen;

    public static void Save()
    {
        // Each row is joined with commas and ended by a semicolon, so a 2 by 2 map of wa,g over
        // g,ca becomes "wa,g;g,ca;". Tile codes therefore must not contain either separator.
        string map = "";
        for (int i = 0; i < Length; i++)
        {
            map += string.Join(",", MapArray[i]) + ";";
        }
        PlayerPrefs.SetString("MapArray", map);
        PlayerPrefs.SetInt("Length", Length);
        PlayerPrefs.SetInt("Width", Width);
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("income", income);
        PlayerPrefs.SetInt("population", population);
        PlayerPrefs.SetInt("JobsOpen", JobsOpen);
        PlayerPrefs.SetInt("score", score);
        // MaxTurns and the selection state are not written; NextTurn sets MaxTurns again when the
        // game scene starts.
        PlayerPrefs.SetInt("Turn", Turn);
    }

    // false when there is no saved game
    public static bool Load()
    {
        if (PlayerPrefs.HasKey("MapArray") == false)
        {
            return false;
        }
        Length = PlayerPrefs.GetInt("Length");
        Width = PlayerPrefs.GetInt("Width");
        // The trailing semicolon leaves an empty last element after Split, which the loop never
        // reaches because it reads only Length rows. Row width comes from the split, not from the
        // saved Width.
        string[] rows = PlayerPrefs.GetString("MapArray").Split(';');
        MapArray = new string[Length][];
        for (int i = 0; i < Length; i++)
        {
            MapArray[i] = rows[i].Split(',');
        }
        money = PlayerPrefs.GetInt("money");
        income = PlayerPrefs.GetInt("income");
        population = PlayerPrefs.GetInt("population");
        JobsOpen = PlayerPrefs.GetInt("JobsOpen");
        score = PlayerPrefs.GetInt("score");
        Turn = PlayerPrefs.GetInt("Turn");
        return true;
    }
}
