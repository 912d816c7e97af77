/*
 * Mediator for the pet promotion view: its constructor binds the confirm button, and a click plays
 * the menu button sound and destroys the view.
 */
using UnityEngine;

public class PetPromoteMediator : BaseMediator
{
    public static string NAME = "PetPromoteMediator";

    public PetPromoteMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        UIEventListener.Get(GetPetPromoteView().ConfirmBtn.gameObject).onClick = DestoryObHandler;
    }

    public PetPromoteView GetPetPromoteView()
    {
        return ViewComponent as PetPromoteView;
    }
    private void DestoryObHandler(GameObject gb)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        GetPetPromoteView().DestorySelf();
    }
}
