// Stand-in for the game's servers: what the game server does for each request. Every answer is the
// response class of the request's key, filled from the request and the state in GameState.cs; status
// codes are the ones the client's mediators check. A request without a handler here gets its response
// class with the request's same-named values and status 0 (StubServer.Dispatch).
using System;
using System.Collections.Generic;

namespace Server
{
    public partial class StubServer
    {
        void On<TReq, TRes>(Action<Session, TReq, TRes> handler) where TReq : RequestVO where TRes : ResponseVo
        {
            handlers[typeof(TReq)] = (s, rq, rs) => handler(s, (TReq)rq, (TRes)rs);
        }

        void RegisterHandlers()
        {
            openRequests.Add(typeof(Heart));
            openRequests.Add(typeof(Login));
            openRequests.Add(typeof(UserReconnectRequest));
            accountRequests.Add(typeof(GetPlayer));
            accountRequests.Add(typeof(LoginRandom));
            accountRequests.Add(typeof(PlayerLoginReq));

            // ---- login
            On<Login, LoginRes>((s, rq, rs) =>
            {
                string name = rq.userName ?? "";
                Account a = FindAccount(name);
                if (a == null)
                {
                    a = new Account();
                    a.userName = name;
                    a.uid = (nextUid++).ToString();
                    accounts[name] = a;
                }
                a.reconnectId = NewReconnectId();
                a.session = s;
                s.account = a;
                s.player = null;
                rs.uid = a.uid;
                rs.reconnectId = a.reconnectId;
            });
            On<GetPlayer, GetPlayerRes>((s, rq, rs) =>
            {
                rs.playerId = s.account.player == null ? 0 : s.account.player.playerId;
            });
            On<LoginRandom, LoginRandomRes>((s, rq, rs) =>
            {
                if (s.account.player != null)
                {
                    rs.playerId = s.account.player.playerId;
                    return;
                }
                string nick = (rq.nickName ?? "").Trim();
                bool taken = nick.Length == 0;
                foreach (Player o in players.Values) taken |= o.nickName == nick;
                if (taken)
                {
                    rs.status = (short)ResponseStatus.RANDOM_NAME_USED;
                    return;
                }
                s.account.player = NewPlayer(nick);
                rs.playerId = s.account.player.playerId;
            });
            On<PlayerLoginReq, PlayerLoginRes>((s, rq, rs) =>
            {
                Player p = s.account.player;
                if (p == null)
                {
                    rs.status = (short)ResponseStatus.PLAYER_LOGIN_FAILED;
                    return;
                }
                if (p.playerId != rq.playerId)
                {
                    rs.status = (short)ResponseStatus.FOURTH_REQUEST_PLAYER_ID_FAILD;
                    return;
                }
                s.player = p;
                rs.playerId = p.playerId;
                rs.nickName = p.nickName;
                rs.corns = p.corn;
                rs.diamonds = p.diamonds;
                rs.scoreMax = p.scoreMax;
                rs.distanceMax = p.distanceMax;
            });
            On<UserReconnectRequest, UserReconnectResponse>((s, rq, rs) =>
            {
                Account found = null;
                foreach (Account a in accounts.Values)
                {
                    if (rq.connectionId != null && a.reconnectId == rq.connectionId) found = a;
                }
                if (found == null)
                {
                    rs.status = (short)ResponseStatus.PLAYER_LOGIN_FAILED;
                    return;
                }
                // The id stays until the next login: one lost connection makes the client send it twice
                // (NetworkSocket's reconnect callback, then again on the status 5 of the resent request).
                found.session = s;
                s.account = found;
                s.player = found.player;
                rs.uid = found.uid;
                rs.reconnectId = found.reconnectId;
            });

            // ---- main menu
            On<GetMainViewRequest, GetMainViewResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.resultList = Ranking(p);
                rs.allPropList = new List<PlayerPropVO>(p.props.Values);
                rs.skillListResponse = new Dictionary<byte, byte>(p.skills);
                rs.friendList = new List<PlayerFriendVO>();
                foreach (long id in p.friends) rs.friendList.Add(FriendVO(p, players[id]));
                rs.mailList = p.mails.ConvertAll(MailVO);
                rs.achievementList = new List<AchievementVO>(p.achievements);
                rs.playerPetList = new List<PlayerpetVO>(p.pets);
                rs.selectedPetId = p.selectedPetId;
                rs.playerTaskList = new List<PlayerTaskVO>(p.tasks);
                rs.firstBuy = p.firstBuy;
                rs.topUpGiftList = new List<GiftTopUpVO>(p.topUpGifts);
                rs.upgradeGiftList = new List<GiftUpgradeVO>(p.upgradeGifts);
                rs.gameGiftList = new List<GiftGameVO>(p.gameGifts);
                rs.greatGiftList = new List<GreatGiftVO>(p.greatGifts);
            });
            On<PlayerAttributeRequest, PlayerAttributeResponse>((s, rq, rs) =>
            {
                rs.dict = Attributes(s.player).dict;
            });
            On<SignInRequest, SignInResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                DateTime today = Today();
                SignInMonth(p, today);
                rs.month = (byte)today.Month;
                rs.daysOfMonth = (byte)DateTime.DaysInMonth(today.Year, today.Month);
                rs.signInCount = (byte)p.signInCount;
                rs.todayState = (byte)(p.lastSignIn == today ? 1 : 0);
                rs.firstLogin = 0;
            });
            On<SignInCheckedRequest, SignInCheckedResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                DateTime today = Today();
                SignInMonth(p, today);
                rs.petList = new List<PlayerpetVO>();
                if (p.lastSignIn == today)
                {
                    rs.status = 1; // already signed in today: not recorded
                    rs.times = (byte)p.signInCount;
                    return;
                }
                p.lastSignIn = today;
                p.signInCount++;
                rs.times = (byte)p.signInCount;
                foreach (Dictionary<string, string> row in config.Rows("signInConfig.xml"))
                {
                    if (ServerConfig.Int(row, "month") != today.Month || ServerConfig.Int(row, "times") != p.signInCount) continue;
                    foreach (int[] r in ServerConfig.Rewards(ServerConfig.Str(row, "rewards"))) GiveReward(p, r[0], r[1], r[2], rs.petList, null);
                }
            });
            On<PlayerTaskRewardRequest, PlayerTaskResponse0>((s, rq, rs) =>
            {
                Player p = s.player;
                PlayerTaskVO t = p.tasks.Find(x => x.taskId == rq.taskId);
                rs.taskId = rq.taskId;
                if (t == null || t.state != 1)
                {
                    rs.status = (short)(t != null && t.state == 2 ? 2 : 1); // 1 not finished, 2 already claimed
                    rs.state = t == null ? 0 : t.state;
                    return;
                }
                t.state = 2;
                rs.state = 2;
                string[] reward = ServerConfig.Str(config.Find("taskConfig.xml", "taskId", t.taskId), "rewards").Split('-');
                int type, id, num;
                if (reward.Length >= 3 && int.TryParse(reward[0], out type) && int.TryParse(reward[1], out id) && int.TryParse(reward[2], out num))
                {
                    // A task's reward names corn by id 1 and diamonds by id 2 (as PlayerTaskView reads it).
                    GiveReward(p, id == 1 ? 5 : id == 2 ? 6 : type, id, num, null, null);
                }
            });
            On<ClickAchievementItemRequest, ClickAchievementItemResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                AchievementVO a = p.achievements.Find(x => x.achievementId == rq.achievementId);
                rs.achievementId = rq.achievementId;
                if (a == null || a.status != 1)
                {
                    rs.status = (short)(a != null && a.status == 2 ? 2 : 1); // 1 not finished, 2 already claimed
                    return;
                }
                a.status = 2;
                Dictionary<string, string> row = config.Find("achievementConfig.xml", "achievementId", a.achievementId);
                GiveReward(p, ServerConfig.Int(row, "achievementRewardType"), ServerConfig.Int(row, "achievementRewardPropId"), ServerConfig.Int(row, "achievementRewardCount"), null, null);
            });
            On<FirstTopupRequest, FirstTopupResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.petList = new List<PlayerpetVO>();
                if (!p.firstTopUpPaid || p.firstBuy == 1)
                {
                    rs.status = (short)(p.firstBuy == 1 ? 2 : 1); // 1 not bought, 2 already claimed
                    return;
                }
                p.firstBuy = 1;
                foreach (Dictionary<string, string> row in config.Rows("firstTopUpGiftConfig.xml"))
                {
                    GiveReward(p, ServerConfig.Int(row, "firstGiftRewardType"), ServerConfig.Int(row, "firstGiftRewardTypeToId"), ServerConfig.Int(row, "firstGiftRewardNum"), rs.petList, null);
                }
            });
            On<ClickGiftRewardtItemRequest, ClickGiftRewardtItemResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.type = rq.type;
                rs.giftId = rq.giftId;
                rs.petList = new List<PlayerpetVO>();
                string rewards;
                int state = GiftState(p, rq.type, rq.giftId, -1, out rewards);
                rs.state = state;
                if (state != 1)
                {
                    rs.status = (short)(state == 2 ? 2 : 1); // 1 not reached, 2 already claimed
                    return;
                }
                rs.state = GiftState(p, rq.type, rq.giftId, 2, out rewards);
                foreach (int[] r in ServerConfig.Rewards(rewards)) GiveReward(p, r[0], r[1], r[2], rs.petList, null);
            });

            // ---- shop and payment
            On<BuyCornRequest, BuyCornResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Dictionary<string, string> row = config.Find("buyCornConfig.xml", "goodsId", rq.shopId);
                if (row == null)
                {
                    rs.status = 207; // no such item
                    return;
                }
                int cost = ServerConfig.Int(row, "diamond");
                if (p.diamonds < cost)
                {
                    rs.status = 208; // not enough diamonds
                    return;
                }
                p.diamonds -= cost;
                p.corn += ServerConfig.Int(row, "corn");
                p.boughtCorn = ServerConfig.Int(row, "corn");
            });
            On<BuyDiamondRequest, BuyDiamondResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                bool known = rq.buyType == 0 ? config.Find("buyDiamondConfig.xml", "goodsId", rq.shopId) != null
                    : rq.buyType == 1 ? rq.shopId == 999 && !p.firstTopUpPaid
                    : rq.buyType == 2 && config.Find("GreatGiftConfig.xml", "GreatGiftId", rq.shopId) != null;
                if (!known)
                {
                    rs.code = 404;
                    rs.tradeNo = "";
                    return;
                }
                Order o = new Order();
                o.tradeNo = "T" + Clock().ToString("yyyyMMddHHmmss") + (nextOrder++).ToString("D4");
                o.playerId = p.playerId;
                o.shopId = rq.shopId;
                o.buyType = rq.buyType;
                orders[o.tradeNo] = o;
                LastTradeNo = o.tradeNo;
                rs.code = 200;
                rs.tradeNo = o.tradeNo;
            });
            On<BuySuccussRequest, BuySuccussResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.buyType = rq.buyType;
                Order paid = null;
                foreach (Order o in orders.Values)
                {
                    if (paid == null && o.paid && !o.credited && o.playerId == p.playerId && o.shopId == rq.shopId && o.buyType == rq.buyType) paid = o;
                }
                if (paid == null)
                {
                    rs.status = 1; // no paid order: nothing is given
                    return;
                }
                paid.credited = true;
                if (rq.buyType == 0)
                {
                    int diamonds = ServerConfig.Int(config.Find("buyDiamondConfig.xml", "goodsId", rq.shopId), "diamond");
                    p.diamonds += diamonds;
                    p.boughtDiamonds = diamonds;
                    p.toppedUpDiamonds += diamonds;
                    List<GiftFinishVO> done = new List<GiftFinishVO>();
                    foreach (GiftTopUpVO g in p.topUpGifts)
                    {
                        if (g.state == 0 && p.toppedUpDiamonds >= ServerConfig.Int(config.Find("topupGiftConfig.xml", "TopupGiftId", g.TopupGiftId), "TopupDiamondNum"))
                        {
                            g.state = 1;
                            done.Add(GiftDone(2, g.TopupGiftId));
                        }
                    }
                    PushGiftsDone(s, done);
                }
                else if (rq.buyType == 1)
                {
                    p.firstTopUpPaid = true;
                }
                else
                {
                    GreatGiftVO g = p.greatGifts.Find(x => x.greatGiftId == rq.shopId);
                    if (g != null && g.state == 0) g.state = 1;
                }
            });
            On<BuyPropRequest, BuyPropResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Dictionary<string, string> row = config.Find("propConfig.xml", "propId", rq.propId);
                int type = ServerConfig.Int(row, "propType");
                int count = type >= 1 && type <= 3 ? 1 : Math.Max(rq.count, 1);
                if (row == null)
                {
                    rs.status = 300; // no such prop
                    return;
                }
                if (type >= 1 && type <= 3 && p.props.ContainsKey(rq.propId))
                {
                    rs.status = 302; // already owned
                    return;
                }
                int cost = ServerConfig.Int(row, "price") * count;
                bool diamonds = ServerConfig.Str(row, "currency") == "2";
                if (diamonds ? p.diamonds < cost : p.corn < cost)
                {
                    rs.status = (short)(diamonds ? 303 : 305); // not enough diamonds / corn
                    return;
                }
                if (diamonds) p.diamonds -= cost;
                else p.corn -= cost;
                if (type >= 1 && type <= 3) GiveReward(p, 4, rq.propId, 1, null, null);
                else AddProp(p, rq.propId, count);
                PropChangeResponse change = new PropChangeResponse();
                PropVO vo = new PropVO();
                vo.propId = rq.propId;
                vo.count = count;
                change.resultList = new List<PropVO> { vo };
                s.Send(change, 0);
            });
            On<HandleProp0Request, HandleProp0Response>((s, rq, rs) =>
            {
                Player p = s.player;
                PlayerPropVO have;
                rs.propId = rq.propId;
                int type = ServerConfig.Int(config.Find("propConfig.xml", "propId", rq.propId), "propType");
                if (!p.props.TryGetValue(rq.propId, out have))
                {
                    rs.status = 300; // not owned
                    return;
                }
                foreach (PlayerPropVO other in p.props.Values)
                {
                    if (ServerConfig.Int(config.Find("propConfig.xml", "propId", other.propId), "propType") == type) other.isEquiped = 0;
                }
                have.isEquiped = 1;
                rs.isEquiped = 1;
            });
            On<HandlePendantRequest, HandlePendantResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.propIdList = rq.propIdList ?? new List<int>();
                rs.isEquipedList = new List<byte>();
                foreach (int id in rs.propIdList)
                {
                    PlayerPropVO have;
                    bool owned = p.props.TryGetValue(id, out have) && have.count > 0;
                    if (owned) have.isEquiped = 1;
                    rs.isEquipedList.Add((byte)(owned ? 1 : 0));
                }
            });
            On<SkillUpgradeRequest, SkillUpgradeResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                byte level;
                p.skills.TryGetValue(rq.skillId, out level);
                rs.skillId = rq.skillId;
                rs.level = level;
                Dictionary<string, string> next = null;
                foreach (Dictionary<string, string> row in config.Rows("skillConfig.xml"))
                {
                    if (ServerConfig.Int(row, "skillId") == rq.skillId && ServerConfig.Int(row, "level") == level + 1) next = row;
                }
                if (next == null)
                {
                    rs.status = 500; // top level
                    return;
                }
                int cost = ServerConfig.Int(next, "cost");
                if (p.corn < cost)
                {
                    rs.status = 501; // not enough corn
                    return;
                }
                p.corn -= cost;
                p.skills[rq.skillId] = (byte)(level + 1);
                rs.level = (byte)(level + 1);
            });
            On<RoleUpgradeRequest, RoleUpgradeResponse>((s, rq, rs) =>
            {
                rs.roleId = rq.roleId;
                rs.level = Upgrade(s, rq.roleId, "roleGradeConfig.xml", "roleId", out rs.status);
            });
            On<CarUpgradeRequest, CarUpgradeResponse>((s, rq, rs) =>
            {
                rs.carId = rq.carId;
                rs.level = Upgrade(s, rq.carId, "carGradeConfig.xml", "carId", out rs.status);
            });
            On<SelectedPetRequest, SelectedPetResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                if (rq.SelectedPetId != 0 && p.pets.Find(x => x.petId == rq.SelectedPetId) == null)
                {
                    rs.status = 1; // not owned
                    rs.SelectedPetID = p.selectedPetId;
                    return;
                }
                p.selectedPetId = rq.SelectedPetId;
                rs.SelectedPetID = p.selectedPetId;
            });

            // ---- runs
            On<GameReq, GameRes>((s, rq, rs) =>
            {
                rs.guideCount = s.player.runs;
                s.player.runs++;
            });
            On<BuyLifeRestartRequest, BuyLifeRestartResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                if (p.diamonds < BuyLifeCost)
                {
                    rs.status = 206; // not enough diamonds
                    rs.playerDiamond = p.diamonds;
                    return;
                }
                p.diamonds -= BuyLifeCost;
                rs.playerDiamond = p.diamonds;
            });
            On<FinishGameReq, FinishGameResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                p.corn += Math.Max(rq.corns, 0);
                p.lastScore = rq.score;
                JudgePk(s);
                p.scoreMax = Math.Max(p.scoreMax, rq.score);
                p.distanceMax = Math.Max(p.distanceMax, rq.distance);
                UseProps(s, rq.propDictionary);
                if (rq.taskDict != null)
                {
                    foreach (KeyValuePair<int, int> kv in rq.taskDict)
                    {
                        PlayerTaskVO t = p.tasks.Find(x => x.taskId == kv.Key);
                        if (t == null || t.state != 0 || kv.Value == 0) continue;
                        t.curNum += kv.Value;
                        if (t.curNum >= t.targetNum) t.state = 1;
                        PlayerTaskResponse push = new PlayerTaskResponse();
                        push.taskId = t.taskId;
                        push.curNum = t.curNum;
                        push.state = t.state;
                        s.Send(push, 0);
                    }
                }
                if (rq.achievementDict != null)
                {
                    AchievementResponse push = new AchievementResponse();
                    push.achievementList = new List<AchievementVO>();
                    foreach (KeyValuePair<int, int> kv in rq.achievementDict)
                    {
                        AchievementVO a = p.achievements.Find(x => x.achievementId == kv.Key);
                        if (a == null || a.status != 0 || kv.Value == 0) continue;
                        a.curVal += kv.Value;
                        if (a.curVal >= ServerConfig.Int(config.Find("achievementConfig.xml", "achievementId", a.achievementId), "achievementValue")) a.status = 1;
                        push.achievementList.Add(a);
                    }
                    if (push.achievementList.Count > 0) s.Send(push, 0);
                }
                List<GiftFinishVO> done = new List<GiftFinishVO>();
                foreach (GiftGameVO g in p.gameGifts)
                {
                    if (g.state == 0 && rq.distance >= ServerConfig.Int(config.Find("gameGiftConfig.xml", "gameGiftId", g.gameGiftId), "gameGiftRunTypeToValue"))
                    {
                        g.state = 1;
                        done.Add(GiftDone(4, g.gameGiftId));
                    }
                }
                PushGiftsDone(s, done);
            });
            On<GiveUpGameRequest, GiveUpGameResponse>((s, rq, rs) =>
            {
                UseProps(s, rq.propDictionary);
            });

            // ---- mail
            On<MailInfoRequest, MailInfoResponse>((s, rq, rs) =>
            {
                Mail m = s.player.mails.Find(x => x.mailId == rq.mailId);
                rs.mailId = rq.mailId;
                rs.list = new List<PropVO>();
                if (m == null)
                {
                    rs.status = 700; // no such mail
                    return;
                }
                m.readStatus = 1;
                rs.type = m.contentType;
                rs.description = m.description;
                rs.list.AddRange(m.items);
            });
            On<GainGiftRequest, GainGiftResponse>((s, rq, rs) =>
            {
                Mail m = s.player.mails.Find(x => x.mailId == rq.mailId);
                Claim(s, m == null ? new List<Mail>() : new List<Mail> { m }, rs);
            });
            On<GainAllRequest, GainAllResponse>((s, rq, rs) =>
            {
                List<Mail> box = s.player.mails.FindAll(x => x.listType == rq.type);
                GainGiftResponse sum = new GainGiftResponse();
                List<long> claimed = Claim(s, box, sum);
                rs.status = sum.status;
                rs.cornsCount = sum.cornsCount;
                rs.diamondsCount = sum.diamondsCount;
                rs.pendant = sum.pendant;
                if (claimed.Count > 0)
                {
                    DelMailResponse gone = new DelMailResponse();
                    gone.mailIdList = claimed;
                    s.Send(gone, 0);
                }
            });
            On<DelMailRequest, DelMailResponse>((s, rq, rs) =>
            {
                rs.mailIdList = new List<long>();
                if (s.player.mails.RemoveAll(x => x.mailId == rq.mailId) == 0)
                {
                    rs.status = 700;
                    return;
                }
                rs.mailIdList.Add(rq.mailId);
            });

            // ---- friends
            On<GetNickNameRequest, GetNickNameResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Player found = FindByNameOrId(rq.info);
                rs.driverId = new List<int>();
                if (found == null) rs.erroCode = 800;
                else if (found == p) rs.erroCode = 802;
                else if (p.friends.Contains(found.playerId)) rs.erroCode = 801;
                else if (p.applied.Contains(found.playerId)) rs.erroCode = 804;
                else if (found.applied.Contains(p.playerId)) rs.erroCode = 806;
                if (found == null) return;
                rs.friendId = found.playerId;
                rs.nickName = found.nickName;
                rs.driverId = Equipped(found);
            });
            On<ApplyFriendRequest, ApplyFriendResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Player to;
                players.TryGetValue(rq.friendId, out to);
                if (to == null) { rs.status = 800; return; }
                rs.nickName = to.nickName;
                if (to == p) { rs.status = 802; return; }
                if (p.friends.Contains(to.playerId)) { rs.status = 801; return; }
                if (p.applied.Contains(to.playerId)) { rs.status = 804; return; }
                p.applied.Add(to.playerId);
                NewMail(to, 1, 4, p.nickName + " wants to be your friend", p.nickName + " wants to be your friend.", p.playerId);
                ApplayPushResponse asked = new ApplayPushResponse();
                asked.friendId = p.playerId;
                PushTo(to, asked);
            });
            On<ApplyReplyRequest, ApplyReplyResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Mail m = p.mails.Find(x => x.mailId == rq.mailId && x.contentType == 4);
                Player from = null;
                if (m != null) players.TryGetValue(m.senderId, out from);
                if (from == null)
                {
                    rs.status = 800; // no such request or player
                    return;
                }
                p.mails.Remove(m);
                from.applied.Remove(p.playerId);
                rs.friendId = from.playerId;
                rs.sendName = from.nickName;
                rs.replayState = rq.state;
                if (rq.state != 0)
                {
                    ReplayRepulseReponse refused = new ReplayRepulseReponse();
                    refused.reciverId = p.playerId;
                    PushTo(from, refused);
                    return;
                }
                if (p.friends.Add(from.playerId))
                {
                    from.friends.Add(p.playerId);
                    NewFriendResponse mine = new NewFriendResponse();
                    mine.playerFriendVO = FriendVO(p, from);
                    s.Send(mine, 0);
                    NewFriendResponse theirs = new NewFriendResponse();
                    theirs.playerFriendVO = FriendVO(from, p);
                    PushTo(from, theirs);
                }
            });
            On<DelFriendRequest, DelFriendResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.friendId = rq.friendId;
                if (!p.friends.Remove(rq.friendId))
                {
                    rs.status = 803; // not a friend
                    return;
                }
                Player other;
                if (players.TryGetValue(rq.friendId, out other))
                {
                    other.friends.Remove(p.playerId);
                    DelFriendPushResponse push = new DelFriendPushResponse();
                    push.friendId = p.playerId;
                    PushTo(other, push);
                }
            });
            On<StartWorshipRequest, StartWorshipResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.id = rq.friendId;
                DateTime day;
                int today = 0;
                foreach (DateTime d in p.worshipped.Values) if (d == Today()) today++;
                if (!p.friends.Contains(rq.friendId)) rs.status = 900;
                else if (p.worshipped.TryGetValue(rq.friendId, out day) && day == Today()) rs.status = 902;
                else if (today >= WorshipPerDay) rs.status = 901;
                else p.worshipped[rq.friendId] = Today();
            });
            On<StartPkRequest, StartPkResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.id = rq.friendId;
                DateTime day;
                Player friend;
                if (!p.friends.Contains(rq.friendId) || !players.TryGetValue(rq.friendId, out friend))
                {
                    rs.status = (short)ResponseStatus.PK_FRIENDS_NOT_EXIST;
                    return;
                }
                int today = 0;
                foreach (DateTime d in p.challenged.Values) if (d == Today()) today++;
                if ((p.challenged.TryGetValue(rq.friendId, out day) && day == Today()) || today >= PkPerDay)
                {
                    rs.status = (short)ResponseStatus.PK_FRIENDS_NOT_MEET_CONDITION;
                    return;
                }
                if (p.corn < PkCost)
                {
                    rs.status = (short)ResponseStatus.PK_NO_MONEY;
                    return;
                }
                p.corn -= PkCost;
                p.challenged[rq.friendId] = Today();
                PkCountResponse count = new PkCountResponse();
                count.curCount = today + 1;
                count.maxCount = PkPerDay;
                count.state = (byte)(today + 1 >= PkPerDay ? 1 : 0); // 1: no PK left today (FriendsListControl.canNotPk)
                s.Send(count, 0);
                Mail m = NewMail(friend, 1, 2, p.nickName + " challenges you", p.nickName + " scored " + p.lastScore + ". Can you beat it?", p.playerId);
                m.senderScore = p.lastScore;
            });
            On<AcceptPkRequest, AcceptPkResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                Mail m = p.mails.Find(x => x.mailId == rq.mailId && x.contentType == 2);
                Player sender = null;
                if (m != null) players.TryGetValue(m.senderId, out sender);
                if (sender == null)
                {
                    rs.status = (short)ResponseStatus.PK_FRIENDS_NOT_EXIST;
                    return;
                }
                p.mails.Remove(m);
                AcceptPkPushResponse result = new AcceptPkPushResponse();
                List<int> driver = Equipped(sender);
                result.senderDriverId = driver.Count > 0 ? driver[0] : 0;
                result.senderName = sender.nickName;
                result.senderScore = m.senderScore;
                pkAccepted[p] = result;
            });
            On<PlayerRankingRequest, PlayerRankingResponse>((s, rq, rs) =>
            {
                rs.RankingResult = Ranking(s.player);
            });
            On<RandomReferRequest, RandomReferResponse>((s, rq, rs) =>
            {
                Player p = s.player;
                rs.referVOs = new List<RandomReferVO>();
                foreach (Player o in players.Values)
                {
                    if (o == p || p.friends.Contains(o.playerId) || rs.referVOs.Count == 10) continue;
                    RandomReferVO r = new RandomReferVO();
                    r.friendId = o.playerId;
                    r.nickName = o.nickName;
                    r.driverId = Equipped(o);
                    rs.referVOs.Add(r);
                }
            });
        }

        // Sign-ins count per calendar month (signInMonth holds year * 100 + month).
        void SignInMonth(Player p, DateTime today)
        {
            int month = today.Year * 100 + today.Month;
            if (p.signInMonth != month)
            {
                p.signInMonth = month;
                p.signInCount = 0;
            }
        }

        // Used buffs (state != 0 in the run's prop dictionary) lose one; the remaining counts go back in a
        // PropChangeResponse, which the client needs to close the run.
        void UseProps(Session s, Dictionary<int, byte> used)
        {
            Player p = s.player;
            PropChangeResponse change = new PropChangeResponse();
            change.resultList = new List<PropVO>();
            if (used != null)
            {
                foreach (KeyValuePair<int, byte> kv in used)
                {
                    PlayerPropVO have;
                    if (!p.props.TryGetValue(kv.Key, out have)) continue;
                    if (kv.Value != 0 && have.count > 0) have.count--;
                    PropVO vo = new PropVO();
                    vo.propId = kv.Key;
                    vo.count = have.count;
                    change.resultList.Add(vo);
                }
            }
            s.Send(change, 0);
        }

        // Claims the gift mails: propId 1 corn, 2 diamonds, other ids props; claimed mails are removed.
        List<long> Claim(Session s, List<Mail> mails, GainGiftResponse rs)
        {
            Player p = s.player;
            List<long> claimed = new List<long>();
            rs.pendant = new List<PropVO>();
            foreach (Mail m in mails)
            {
                if (m.items.Count == 0) continue;
                foreach (PropVO item in m.items)
                {
                    if (item.propId == 1) { p.corn += item.count; rs.cornsCount += item.count; }
                    else if (item.propId == 2) { p.diamonds += item.count; rs.diamondsCount += item.count; }
                    else { AddProp(p, item.propId, item.count); rs.pendant.Add(item); }
                }
                p.mails.Remove(m);
                claimed.Add(m.mailId);
            }
            if (claimed.Count == 0) rs.status = 700; // nothing to claim
            if (rs.pendant.Count > 0)
            {
                PropChangeResponse change = new PropChangeResponse();
                change.resultList = new List<PropVO>(rs.pendant);
                s.Send(change, 0);
            }
            return claimed;
        }

        Player FindByNameOrId(string info)
        {
            string text = (info ?? "").Trim();
            long id;
            foreach (Player o in players.Values)
            {
                if (o.nickName == text) return o;
            }
            Player byId;
            return long.TryParse(text, out id) && players.TryGetValue(id, out byId) ? byId : null;
        }

        // The state of a gift bag (type 1 great, 2 top-up, 3 upgrade, 4 game; -1 if none), set to newState
        // when that is not -1; rewards is the configured "t-id-n|..." list.
        int GiftState(Player p, byte type, int giftId, int newState, out string rewards)
        {
            rewards = "";
            switch (type)
            {
                case 1:
                    GreatGiftVO g1 = p.greatGifts.Find(x => x.greatGiftId == giftId);
                    if (g1 == null) return -1;
                    if (newState != -1) g1.state = newState;
                    rewards = ServerConfig.Str(config.Find("GreatGiftConfig.xml", "GreatGiftId", giftId), "GreatGiftReward_Type_ID_Num");
                    return g1.state;
                case 2:
                    GiftTopUpVO g2 = p.topUpGifts.Find(x => x.TopupGiftId == giftId);
                    if (g2 == null) return -1;
                    if (newState != -1) g2.state = newState;
                    rewards = ServerConfig.Str(config.Find("topupGiftConfig.xml", "TopupGiftId", giftId), "TopupGiftReward_Type_ID_Num");
                    return g2.state;
                case 3:
                    GiftUpgradeVO g3 = p.upgradeGifts.Find(x => x.upgradeGiftId == giftId);
                    if (g3 == null) return -1;
                    if (newState != -1) g3.state = newState;
                    rewards = ServerConfig.Str(config.Find("upgradeGiftConfig.xml", "upgradeGiftId", giftId), "upgradeGiftReward_Type_ID_Num");
                    return g3.state;
                case 4:
                    GiftGameVO g4 = p.gameGifts.Find(x => x.gameGiftId == giftId);
                    if (g4 == null) return -1;
                    if (newState != -1) g4.state = newState;
                    rewards = ServerConfig.Str(config.Find("gameGiftConfig.xml", "gameGiftId", giftId), "gameGiftReward_Type_ID_Num");
                    return g4.state;
            }
            return -1;
        }

        static GiftFinishVO GiftDone(byte type, int giftId)
        {
            GiftFinishVO vo = new GiftFinishVO();
            vo.type = type;
            vo.giftId = giftId;
            vo.state = 1;
            return vo;
        }

        static void PushGiftsDone(Session s, List<GiftFinishVO> done)
        {
            if (done.Count == 0) return;
            GiftBagFinishResponse push = new GiftBagFinishResponse();
            push.GiftBagFinishList = done;
            s.Send(push, 0);
        }

        // Role or car upgrade by the grade config (currency 1 corn, 2 diamonds); the row of the current grade
        // holds the cost of the next one, as UpgradeView shows it: status 1 top grade or not owned, 2 not
        // enough corn, 3 not enough diamonds. Reaching an upgrade gift's grade makes it claimable.
        byte Upgrade(Session s, int propId, string file, string idAttribute, out short status)
        {
            Player p = s.player;
            status = 0;
            PlayerPropVO have;
            if (!p.props.TryGetValue(propId, out have))
            {
                status = 1;
                return 0;
            }
            Dictionary<string, string> now = null, next = null;
            foreach (Dictionary<string, string> row in config.Rows(file))
            {
                if (ServerConfig.Int(row, idAttribute) != propId) continue;
                if (ServerConfig.Int(row, "grade") == have.grade) now = row;
                if (ServerConfig.Int(row, "grade") == have.grade + 1) next = row;
            }
            if (next == null)
            {
                status = 1;
                return have.grade;
            }
            int cost = ServerConfig.Int(now, "costNum");
            bool diamonds = ServerConfig.Int(now, "currency") == 2;
            if (diamonds ? p.diamonds < cost : p.corn < cost)
            {
                status = (short)(diamonds ? 3 : 2);
                return have.grade;
            }
            if (diamonds) p.diamonds -= cost;
            else p.corn -= cost;
            have.grade++;
            List<GiftFinishVO> done = new List<GiftFinishVO>();
            foreach (GiftUpgradeVO g in p.upgradeGifts)
            {
                Dictionary<string, string> row = config.Find("upgradeGiftConfig.xml", "upgradeGiftId", g.upgradeGiftId);
                int type = ServerConfig.Int(row, "upgradeGiftType"), target = ServerConfig.Int(row, "upgradeGiftTypeToId");
                int grade = 0;
                foreach (PlayerPropVO vo in p.props.Values)
                {
                    if (target != 0 ? vo.propId == target : ServerConfig.Int(config.Find("propConfig.xml", "propId", vo.propId), "propType") == type) grade += vo.grade;
                }
                if (g.state == 0 && grade >= ServerConfig.Int(row, "upgradeGiftTypeToValue"))
                {
                    g.state = 1;
                    done.Add(GiftDone(3, g.upgradeGiftId));
                }
            }
            PushGiftsDone(s, done);
            return have.grade;
        }
    }
}
