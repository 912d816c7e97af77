/*
 * Holds the string names of game notifications as static fields; it derives from SimpleCommand but
 * overrides nothing and serves only as a container.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class GameNotification : SimpleCommand
{

    /// <summary>
    /// GameProxy publishes Game, BuyLifeRestartView and GiveUpGame, each with the matching response
    /// as its body.
    /// </summary>
    public static string Game = "game";
    public static string GameAgain22 = "GameAgain22";
    public static string BuyLifeRestartView = "BuyLifeRestartView";
    public static string ResetCarVelocity = "ResetCarVelocity";
    public static string ResetBoss = "ResetBoss";
    public static string GiveUpGame = "GiveUpGame";
    public static string GiveOver = "GiveOver";
    public static string BuyLifeAfterBuyDiamond = "BuyLifeAfterBuyDiamond";
    public static string LuckyEggMsg = "LuckyEggMsg";
    public static string HideLuckyEggMsg = "HideLuckyEggMsg";
    public static string DeletePayUI = "DeletePayUI";
}
