/*
 * Mediator that each SignInItemView registers on Start under the fixed NAME. It gives typed access
 * to the view and reports HandlerFun's current keys as its interests, adding no handler itself.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;



public class SignInItemMediator : BaseMediator
{
    public static string NAME = "SignInItemMediator";
    public SignInItemMediator(string mediatorName, object viewComponent)
        : base(mediatorName, viewComponent)
    {
    }

    public SignInItemView GetSignInItemView()
    {
        return ViewComponent as SignInItemView;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(HandlerFun.Keys);
    }
}
