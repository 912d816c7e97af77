/// <summary>
/// Task kinds that PlayerTaskView shows with a progress text (kinds up to FIRE_ARROW) or with the
/// plain description.
/// </summary>
public enum GAMEPLAY
{
    RUNNING_DISTANCE = 1,
    COLLECT_CORN,
    COLLECT_DIAMOND,
    KILL_MONSTER,
    KILL_DRAGON,
    KILL_STRIKE,
    FIRE_ARROW,
    ITEM_COLLECTION,
    SKILL_RELEASE,
    WEAPONS_SKILL_RELEASE,
    USE_JETPACK_PROP,
    USE_SKILL_PROP,
}
