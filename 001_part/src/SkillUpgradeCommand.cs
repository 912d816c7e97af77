using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Upgrades one skill. The body is the skill id (a byte from UserInfos); the reply comes back through
/// SkillUpgradeProxy as EquipmentsNotification.SkillUpgradeView.
/// </summary>
public class SkillUpgradeCommand : SimpleCommand
{
    public static string Name = "SkillUpgradeCommand";

    public override void Execute(INotification notification)
    {
        SkillUpgradeProxy proxy = Facade.RetrieveProxy(SkillUpgradeProxy.NAME) as SkillUpgradeProxy;
        SkillUpgradeRequest request = new SkillUpgradeRequest();
        request.skillId = (byte)notification.Body;
        proxy.SendSkillUpgradeRequest(request);
    }
}
