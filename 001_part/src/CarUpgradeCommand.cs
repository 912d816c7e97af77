/*
 * Turns a car-upgrade notification into a server call: the body becomes an integer car id, which
 * is put in a CarUpgradeRequest and passed to the registered CarUpgradeProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using LitJson;


public class CarUpgradeCommand : SimpleCommand{
    public static string Name = "CarUpgradeCommand";
    
    public CarUpgradeCommand()
    {
       
    }

    public override void Execute(INotification notification)
    {
        CarUpgradeProxy proxy = Facade.RetrieveProxy(CarUpgradeProxy.NAME) as CarUpgradeProxy;
       
        CarUpgradeRequest carUpgradeRequest = new CarUpgradeRequest();
        // The body goes through text, so an int 5 or the string "5" both give id 5; non-numeric
        // text makes int.Parse throw.
        string obj = notification.Body.ToString();
		int id = int.Parse(obj);
		carUpgradeRequest.carId = id;
        proxy.SendCarUpgradeRequest(carUpgradeRequest);  
    }
}
