/*
 * Parses the notification body as the chosen pet's id, wraps it in a SelectedPetRequest and sends
 * it through SelectedPetProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 我选中的宠物情况
/// </summary>
public class SelectedPetCommand : SimpleCommand
{
    public static new string Name = "SelectedPetCommand";

    public override void Execute(INotification notification)
    {
        // A SelectedPetProxy must already be registered under this NAME, or proxy is null when the
        // request is sent.
        SelectedPetProxy proxy = this.Facade.RetrieveProxy(SelectedPetProxy.NAME) as SelectedPetProxy;

        SelectedPetRequest selectedPetRequest = new SelectedPetRequest();

        string TypeId = notification.Body.ToString();   // 玩家选中的宠物
        int temp = int.Parse(TypeId);

        selectedPetRequest.SelectedPetId = temp;
        proxy.SendSelectedPetRequest(selectedPetRequest);
    }
}
