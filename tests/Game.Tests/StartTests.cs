/*
 * Checks that the first boot passes LoadResources, Login and LoginStart in that order and creates
 * the device's player on the stub server with the client's name. It then checks that LoginAgain
 * returns to LoginStart with the same player id.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartChainReachesLoginStartForANewPlayerAndAgainThroughPlayerLogin()
    {
        World.Ready();
        Assert.Equal(new[] { "LoadResources", "Login", "LoginStart" }, Scenes.Entered.GetRange(Scenes.Entered.IndexOf("LoadResources"), 3).ToArray());
        var player = Stand.Server.GetPlayer(World.Device);
        Assert.NotNull(player);
        Assert.Equal(player.nickName, UserInfos.GetInstance().playerName);

        World.LoginAgain();
        Assert.Equal("LoginStart", UnityEngine.Application.loadedLevelName);
        Assert.Equal(player.playerId, UserInfos.GetInstance().playersId);
    }
}
