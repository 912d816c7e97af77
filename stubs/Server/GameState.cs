// Stand-in for the game's servers: the in-memory state of the game server (accounts, players, mail,
// payment orders) and the game's XML configs it charges and rewards by (read from <data>/Config).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Server
{
    /// <summary>An account by user name (Login.userName).</summary>
    public class Account
    {
        public string userName;
        public string uid;
        public string reconnectId;
        public Player player;
        internal StubServer.Session session;
    }

    /// <summary>A player's state as the game server keeps it; the lists hold the game's own VO classes.</summary>
    public class Player
    {
        public long playerId;
        public string nickName;
        public int corn;
        public int diamonds;
        public int scoreMax;
        public int distanceMax;
        public int lastScore;
        public int runs;
        public Dictionary<int, PlayerPropVO> props = new Dictionary<int, PlayerPropVO>();
        public Dictionary<byte, byte> skills = new Dictionary<byte, byte>();
        public List<PlayerpetVO> pets = new List<PlayerpetVO>();
        public int selectedPetId;
        public List<PlayerTaskVO> tasks = new List<PlayerTaskVO>();
        public List<AchievementVO> achievements = new List<AchievementVO>();
        /// <summary>Year * 100 + month of signInCount.</summary>
        public int signInMonth;
        public int signInCount;
        public DateTime lastSignIn = DateTime.MinValue;
        public List<Mail> mails = new List<Mail>();
        public HashSet<long> friends = new HashSet<long>();
        /// <summary>Players this one asked to be friends with and who have not answered.</summary>
        public HashSet<long> applied = new HashSet<long>();
        public Dictionary<long, DateTime> worshipped = new Dictionary<long, DateTime>();
        public Dictionary<long, DateTime> challenged = new Dictionary<long, DateTime>();
        /// <summary>1 once the first top-up gift is claimed (GetMainViewResponse.firstBuy).</summary>
        public int firstBuy;
        public bool firstTopUpPaid;
        public int toppedUpDiamonds;
        public List<GiftTopUpVO> topUpGifts = new List<GiftTopUpVO>();
        public List<GiftUpgradeVO> upgradeGifts = new List<GiftUpgradeVO>();
        public List<GiftGameVO> gameGifts = new List<GiftGameVO>();
        public List<GreatGiftVO> greatGifts = new List<GreatGiftVO>();
        // Amounts bought by the current request (PlayerAttributeResponse keys 5 and 6).
        internal int boughtCorn;
        internal int boughtDiamonds;
    }

    /// <summary>A mail; items use PropVO with propId 1 = corn, 2 = diamonds (the ids MailContentView shows), else a prop.</summary>
    public class Mail
    {
        public long mailId;
        /// <summary>0 system mail, 1 friend mail (PlayerMailVO.type).</summary>
        public byte listType;
        /// <summary>MailInfoResponse.type: 0 text, 2 PK challenge, 4 friend request, 1/3/6/8/9 gift, 7 notice.</summary>
        public byte contentType;
        public string title;
        public string description;
        public List<PropVO> items = new List<PropVO>();
        public byte readStatus;
        public long senderId;
        public int senderScore;
    }

    /// <summary>A payment order made by BuyDiamondRequest; paid only by StubServer.MarkPaid.</summary>
    public class Order
    {
        public string tradeNo;
        public long playerId;
        public int shopId;
        public byte buyType;
        public bool paid;
        public bool credited;
    }

    /// <summary>The rows of the game's XML configs: every child element of the root, as attribute maps.</summary>
    public class ServerConfig
    {
        readonly string dir;
        readonly Dictionary<string, List<Dictionary<string, string>>> files = new Dictionary<string, List<Dictionary<string, string>>>();

        public ServerConfig(string configDir)
        {
            dir = configDir;
        }

        public List<Dictionary<string, string>> Rows(string file)
        {
            List<Dictionary<string, string>> rows;
            if (files.TryGetValue(file, out rows)) return rows;
            rows = new List<Dictionary<string, string>>();
            string path = Path.Combine(dir, file);
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XmlElement e = node as XmlElement;
                    if (e == null) continue;
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    foreach (XmlAttribute at in e.Attributes) row[at.Name] = at.Value;
                    rows.Add(row);
                }
            }
            files[file] = rows;
            return rows;
        }

        /// <summary>The first row whose attribute equals value (compared as integers), or null.</summary>
        public Dictionary<string, string> Find(string file, string attribute, int value)
        {
            foreach (Dictionary<string, string> row in Rows(file))
            {
                if (Int(row, attribute) == value) return row;
            }
            return null;
        }

        public static int Int(Dictionary<string, string> row, string attribute)
        {
            string s;
            int v;
            if (row == null || !row.TryGetValue(attribute, out s)) return 0;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
            float f;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (int)f : 0;
        }

        public static string Str(Dictionary<string, string> row, string attribute)
        {
            string s;
            return row != null && row.TryGetValue(attribute, out s) ? s : "";
        }

        /// <summary>"t-id-n|t-id-n" (reward type, id, count); "0" or malformed pieces give nothing.</summary>
        public static List<int[]> Rewards(string text)
        {
            List<int[]> list = new List<int[]>();
            foreach (string piece in (text ?? "").Split('|'))
            {
                string[] p = piece.Split('-');
                int t, id, n;
                if (p.Length == 3 && int.TryParse(p[0], out t) && int.TryParse(p[1], out id) && int.TryParse(p[2], out n)) list.Add(new[] { t, id, n });
            }
            return list;
        }
    }

    public partial class StubServer
    {
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Dictionary<long, Player> players = new Dictionary<long, Player>();
        readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        ServerConfig config;
        int nextUid = 1001;
        long nextPlayerId = 10001;
        long nextMailId = 1;
        int nextOrder = 1;
        readonly System.Random random = new System.Random();

        Account FindAccount(string userName)
        {
            Account a;
            return userName != null && accounts.TryGetValue(userName, out a) ? a : null;
        }

        Account AccountOf(Player p)
        {
            foreach (Account a in accounts.Values)
            {
                if (a.player == p) return a;
            }
            return null;
        }

        string NewReconnectId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>A new player: the free drivers, cars and wheels (first of each equipped), every skill at its lowest level, and every task, achievement and gift bag of the configs.</summary>
        Player NewPlayer(string nickName)
        {
            Player p = new Player();
            p.playerId = nextPlayerId++;
            p.nickName = nickName;
            p.corn = NewPlayerCorn;
            p.diamonds = NewPlayerDiamonds;
            HashSet<int> equippedTypes = new HashSet<int>();
            foreach (Dictionary<string, string> row in config.Rows("propConfig.xml"))
            {
                int type = ServerConfig.Int(row, "propType");
                if (type < 1 || type > 3 || ServerConfig.Int(row, "price") != 0) continue;
                PlayerPropVO vo = new PlayerPropVO();
                vo.propId = ServerConfig.Int(row, "propId");
                vo.count = 1;
                vo.grade = 1;
                vo.isEquiped = (byte)(equippedTypes.Add(type) ? 1 : 0);
                p.props[vo.propId] = vo;
            }
            foreach (Dictionary<string, string> row in config.Rows("skillConfig.xml"))
            {
                byte id = (byte)ServerConfig.Int(row, "skillId");
                byte level = (byte)ServerConfig.Int(row, "level");
                byte have;
                if (!p.skills.TryGetValue(id, out have) || level < have) p.skills[id] = level;
            }
            foreach (Dictionary<string, string> row in config.Rows("taskConfig.xml"))
            {
                PlayerTaskVO t = new PlayerTaskVO();
                t.taskId = ServerConfig.Int(row, "taskId");
                t.targetNum = ServerConfig.Int(row, "goalNum");
                string[] reward = ServerConfig.Str(row, "rewards").Split('-');
                int num;
                t.rewardNum = reward.Length >= 3 && int.TryParse(reward[2], out num) ? num : 0;
                p.tasks.Add(t);
            }
            foreach (Dictionary<string, string> row in config.Rows("achievementConfig.xml"))
            {
                AchievementVO a = new AchievementVO();
                a.achievementId = ServerConfig.Int(row, "achievementId");
                p.achievements.Add(a);
            }
            foreach (Dictionary<string, string> row in config.Rows("topupGiftConfig.xml"))
            {
                GiftTopUpVO g = new GiftTopUpVO();
                g.TopupGiftId = ServerConfig.Int(row, "TopupGiftId");
                p.topUpGifts.Add(g);
            }
            foreach (Dictionary<string, string> row in config.Rows("upgradeGiftConfig.xml"))
            {
                GiftUpgradeVO g = new GiftUpgradeVO();
                g.upgradeGiftId = ServerConfig.Int(row, "upgradeGiftId");
                p.upgradeGifts.Add(g);
            }
            foreach (Dictionary<string, string> row in config.Rows("gameGiftConfig.xml"))
            {
                GiftGameVO g = new GiftGameVO();
                g.gameGiftId = ServerConfig.Int(row, "gameGiftId");
                p.gameGifts.Add(g);
            }
            foreach (Dictionary<string, string> row in config.Rows("GreatGiftConfig.xml"))
            {
                GreatGiftVO g = new GreatGiftVO();
                g.greatGiftId = ServerConfig.Int(row, "GreatGiftId");
                p.greatGifts.Add(g);
            }
            players[p.playerId] = p;
            return p;
        }

        /// <summary>
        /// Gives one reward: types 1 role, 2 car, 4 and 7 prop, 3 pet, 5 corn, 6 diamonds (RewardDrop_Type and
        /// SignInRewardType); a role/car/wheel is owned once with grade num, any other prop adds num.
        /// </summary>
        void GiveReward(Player p, int type, int id, int num, List<PlayerpetVO> pets, List<PropVO> props)
        {
            switch (type)
            {
                case 5:
                    p.corn += num;
                    break;
                case 6:
                    p.diamonds += num;
                    break;
                case 3:
                    PlayerpetVO pet = p.pets.Find(x => x.petId == id);
                    if (pet == null)
                    {
                        pet = new PlayerpetVO();
                        pet.petId = id;
                        pet.skillDict = new Dictionary<int, int>();
                        foreach (string piece in ServerConfig.Str(config.Find("petConfig.xml", "PetId", id), "PetSkillId").Split('|'))
                        {
                            string[] kv = piece.Split('-');
                            int k, v;
                            if (kv.Length == 2 && int.TryParse(kv[0], out k) && int.TryParse(kv[1], out v)) pet.skillDict[k] = v;
                        }
                        p.pets.Add(pet);
                    }
                    pet.petSameCount++;
                    if (pets != null) pets.Add(pet);
                    break;
                case 1:
                case 2:
                case 4:
                case 7:
                    int propType = ServerConfig.Int(config.Find("propConfig.xml", "propId", id), "propType");
                    PlayerPropVO have;
                    if (propType >= 1 && propType <= 3)
                    {
                        if (!p.props.TryGetValue(id, out have))
                        {
                            have = new PlayerPropVO();
                            have.propId = id;
                            have.count = 1;
                            p.props[id] = have;
                        }
                        have.grade = (byte)Math.Max(have.grade, Math.Max(num, 1));
                    }
                    else
                    {
                        AddProp(p, id, num);
                    }
                    if (props != null)
                    {
                        PropVO vo = new PropVO();
                        vo.propId = id;
                        vo.count = num;
                        props.Add(vo);
                    }
                    break;
            }
        }

        void AddProp(Player p, int propId, int count)
        {
            PlayerPropVO have;
            if (!p.props.TryGetValue(propId, out have))
            {
                have = new PlayerPropVO();
                have.propId = propId;
                have.grade = 1;
                p.props[propId] = have;
            }
            have.count += count;
        }

        PlayerAttributeResponse Attributes(Player p)
        {
            PlayerAttributeResponse r = new PlayerAttributeResponse();
            r.dict = new Dictionary<byte, int>();
            r.dict[1] = p.corn;
            r.dict[2] = p.diamonds;
            r.dict[3] = p.distanceMax;
            r.dict[4] = p.scoreMax;
            if (p.boughtCorn != 0) r.dict[5] = p.boughtCorn;
            if (p.boughtDiamonds != 0) r.dict[6] = p.boughtDiamonds;
            return r;
        }

        /// <summary>The equipped driver, car and wheel ids (the driverId lists of friends and rankings).</summary>
        List<int> Equipped(Player p)
        {
            List<int> ids = new List<int>();
            for (int type = 1; type <= 3; type++)
            {
                foreach (PlayerPropVO vo in p.props.Values)
                {
                    if (vo.isEquiped != 0 && ServerConfig.Int(config.Find("propConfig.xml", "propId", vo.propId), "propType") == type)
                    {
                        ids.Add(vo.propId);
                        break;
                    }
                }
            }
            return ids;
        }

        PlayerFriendVO FriendVO(Player of, Player friend)
        {
            PlayerFriendVO f = new PlayerFriendVO();
            f.friendId = friend.playerId;
            DateTime day;
            f.hasPK = (byte)(of.challenged.TryGetValue(friend.playerId, out day) && day == Today() ? 1 : 0);
            f.hasWorship = (byte)(of.worshipped.TryGetValue(friend.playerId, out day) && day == Today() ? 1 : 0);
            f.driverId = Equipped(friend);
            f.nickName = friend.nickName;
            f.scoreMax = friend.scoreMax;
            return f;
        }

        /// <summary>Every player by best score; isFriend 0 = a friend (as PublicProxy sets it), addState 0 = asked, 2 = asked me, 1 = neither.</summary>
        List<PlayerRankingResult> Ranking(Player me)
        {
            List<Player> all = new List<Player>(players.Values);
            all.Sort((a, b) => b.scoreMax != a.scoreMax ? b.scoreMax.CompareTo(a.scoreMax) : a.playerId.CompareTo(b.playerId));
            List<PlayerRankingResult> list = new List<PlayerRankingResult>();
            foreach (Player o in all)
            {
                if (list.Count == 50) break;
                PlayerRankingResult r = new PlayerRankingResult();
                r.driverId = Equipped(o);
                r.nickName = o.nickName;
                r.scoreMax = o.scoreMax;
                r.playerId = o.playerId;
                r.isFriend = (byte)(o == me || me.friends.Contains(o.playerId) ? 0 : 1);
                r.addState = me.applied.Contains(o.playerId) ? 0 : o.applied.Contains(me.playerId) ? 2 : 1;
                list.Add(r);
            }
            return list;
        }

        /// <summary>Adds a mail and pushes NewMailResponse to the owner when connected.</summary>
        Mail NewMail(Player to, byte listType, byte contentType, string title, string description, long senderId, IEnumerable<PropVO> items = null)
        {
            Mail m = new Mail();
            m.mailId = nextMailId++;
            m.listType = listType;
            m.contentType = contentType;
            m.title = title;
            m.description = description;
            m.senderId = senderId;
            if (items != null) m.items.AddRange(items);
            to.mails.Insert(0, m);
            Account a = AccountOf(to);
            if (a != null && a.session != null)
            {
                NewMailResponse push = new NewMailResponse();
                push.playerMailVO = MailVO(m);
                a.session.Send(push, 0);
            }
            return m;
        }

        static PlayerMailVO MailVO(Mail m)
        {
            PlayerMailVO vo = new PlayerMailVO();
            vo.type = m.listType;
            vo.mailId = m.mailId;
            vo.title = m.title;
            vo.hasProps = (byte)(m.items.Count > 0 ? 1 : 0);
            vo.readStatus = m.readStatus;
            return vo;
        }

        /// <summary>Sends to the player's connection if there is one.</summary>
        void PushTo(Player p, ResponseVo message)
        {
            Account a = AccountOf(p);
            if (a != null && a.session != null) a.session.Send(message, 0);
        }

        DateTime Today()
        {
            return Clock().Date;
        }
    }
}
