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
}
