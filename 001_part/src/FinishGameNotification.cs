/*
 * Holds the notification name strings used around finishing a game: FinishGameProxy sends
 * FinishGames when a reply arrives, and PublicProxy sends DeleteUsedProp after props change.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FinishGameNotification : SimpleCommand
{

    public static string FinishGame_Reg = "FinishGame_reg";
    public static string FinishGame = "FinishGame";
    public static string FinishGames = "FinishGames";
    public static string DeleteUsedProp = "DeleteUsedProp";
    public FinishGameNotification ():base(){}
}
