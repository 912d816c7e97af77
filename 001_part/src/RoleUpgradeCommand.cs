/*
 * Turns a role-upgrade notification into a server call: the body becomes an integer role id, which
 * is put in a RoleUpgradeRequest and passed to the registered RoleUpgradeProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using LitJson;


public class RoleUpgradeCommand : SimpleCommand{
    public static string Name = "RoleUpgradeCommand";
    
    public RoleUpgradeCommand()
    {
    }

    public override void Execute(INotification notification){
        RoleUpgradeProxy proxy = Facade.RetrieveProxy(RoleUpgradeProxy.NAME) as RoleUpgradeProxy;
       
        RoleUpgradeRequest roleUpgradeRequest = new RoleUpgradeRequest();

        // The body goes through text, so an int 7 or the string "7" both give id 7; non-numeric
        // text makes int.Parse throw.
        string obj = notification.Body.ToString();
		int id = int.Parse(obj);
		roleUpgradeRequest.roleId = id;
        proxy.SendRoleUpgradeRequest(roleUpgradeRequest);  
    }
}
