// Stand-in for the game's servers: the PK rules the friend handlers in Handlers.cs charge, count and
// judge by.
using System.Collections.Generic;

namespace Server
{
    public partial class StubServer
    {
        /// <summary>Corn one PK challenge costs; below it StartPk answers PK_NO_MONEY.</summary>
        public int PkCost = 100;

        /// <summary>PK challenges one player may send per day (PkCountResponse.maxCount; UserInfos.maxPkTimes says 5).</summary>
        public int PkPerDay = 5;

        // An accepted challenge waits for the accepting player's run: FinishGameMediator sends
        // AcceptPkRequest before the run's FinishGameReq, and the result goes out with that run's score.
        readonly Dictionary<Player, AcceptPkPushResponse> pkAccepted = new Dictionary<Player, AcceptPkPushResponse>();

        void JudgePk(Session s)
        {
            AcceptPkPushResponse result;
            if (!pkAccepted.TryGetValue(s.player, out result)) return;
            pkAccepted.Remove(s.player);
            result.score = s.player.lastScore;
            s.Send(result, 0);
        }
    }
}
