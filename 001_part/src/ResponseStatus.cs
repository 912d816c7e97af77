/// <summary>
/// Status codes of the response header (ResponseVo.status). The mediators also compare raw codes:
/// 1-6 per message, 205-208 buying, 300-305 props, 500-501 skills, 700 mail, 800-803 friends,
/// 900-902 worship and PK. The named codes below fit that numbering.
/// </summary>
public enum ResponseStatus
{
    RESULT_SUCCESS = 0,

    /// <summary>
    /// The session is not there any more and the client must reconnect; GamMediator and
    /// LoadingMediator check it. NetworkSocket hands status 5 to its reconnect callback.
    /// </summary>
    PLAYER_HAS_CONNECT = 5,

    PLAYER_LOGIN_FAILED = 101,
    FOURTH_REQUEST_PLAYER_ID_FAILD = 102,
    RANDOM_NAME_USED = 103,

    /// <summary>Not a friend (the raw 900 of StartPkResponse).</summary>
    PK_FRIENDS_NOT_EXIST = 900,
    /// <summary>Daily PK limit reached (the raw 901 of StartPkResponse).</summary>
    PK_FRIENDS_NOT_MEET_CONDITION = 901,
    PK_NO_MONEY = 903,
}
