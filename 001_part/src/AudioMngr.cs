/*
 * Plays background music and sound effects through nine AudioSources fetched at Awake, with each
 * effect kind on its own source so the effects can overlap. Callers reach the one live component
 * through the static GetInstance. Clips load by name through ResManager under an Audio/music/ or
 * Audio/sfx/ prefix, using the string constants in AudioConfig. Volume levels and on/off flags are
 * set in Start and by the setters, and they gate each Play method, so those methods do nothing
 * until Start has run.
 */
using UnityEngine;

/// <summary>
/// Clip names passed to AudioMngr; passed to an effect method, hitBrick loads
/// Audio/sfx/GameEffect/hitBrick, while PlayMusic with MAIN_MENU_BG loads Audio/music/menu.
/// </summary>
public class AudioConfig{
	public const string MAIN_MENU_BG = "menu";//主界面背景音乐
	public const string ready = "ready";
	public const string go = "go";

	public const string Dusk = "dark";//背景音乐
	public const string Malu = "underground";//背景音乐
	public const string HaiBin = "rain";//背景音乐
	public const string Award = "skip_scene";//背景音乐

	public const string beforeBossAttract = "GameEffect/beforeBossAttract";
	public const string bossAttracting = "GameEffect/bossAttracting";
	public const string cellectGoods = "GameEffect/cellectGoods";
	public const string hitBrick = "GameEffect/hitBrick";
	public const string pressMonster = "GameEffect/pressMonster";
	public const string prop_magnet = "GameEffect/prop_magnet";
	public const string prop_protect = "GameEffect/prop_protect";
	public const string prop_stoneToGold = "GameEffect/prop_stoneToGold";
	public const string prop_super = "GameEffect/prop_super";
	public const string vehicle_flying = "GameEffect/vehicle_flying";
	public const string vehicle_jump = "GameEffect/vehicle_jump";
	
	public const string ui_menu_button_01 = "UIEffect/ui_menu_button_01";
	public const string ui_role_car_buy = "UIEffect/ui_role_car_buy";
	public const string ui_role_car_upgrade = "UIEffect/ui_role_car_upgrade";
	public const string ui_get_pet = "UIEffect/ui_get_pet";
	public const string ui_pet_upgrade = "UIEffect/ui_pet_upgrade";
	public const string ui_prop_buy = "UIEffect/ui_prop_buy";
	public const string ui_get_reward = "UIEffect/ui_get_reward";
	public const string ui_finish_score = "UIEffect/ui_finish_score";
}

public class AudioMngr : MonoBehaviour {
	/// <summary>
	/// Values for SetVolume's type argument; any value other than BGMUSIC falls through to the
	/// effect branch.
	/// </summary>
	public static class EffectType { public const int BGMUSIC = 1, BGEFFCT = 2; } // SetVolume types
	/// <summary>
	/// Assigned in Awake after Init, so GetInstance returns null before any AudioMngr has awoken,
	/// and afterwards it returns the last one to awake.
	/// </summary>
	public static AudioMngr _this;
	public bool bgMusicON;
	public bool bgEffectON;
	public AudioSource bgMusic;
	public AudioSource bgEffect;
	public AudioSource flyCarEffect;
	public AudioSource carEffect;
	public AudioSource wariningEffect;
	public AudioSource bossEffect;
	public AudioSource propEffect;
	public AudioSource cellectEffect;
	public AudioSource pressMonsterEffect;

	/// <summary>
	/// SetVolume divides these levels by 10 for the AudioSource; both stay 0 until Start sets them
	/// to 1, which blocks every Play method.
	/// </summary>
	public int bgVolume = 0;
	public int efVolume = 0;

	/// <summary>
	/// Name of the clip last assigned to bgMusic; PlayMusic skips a request whose name matches it.
	/// </summary>
	public string curBG = "";



	public static AudioMngr GetInstance()
	{
		return _this;
	}

	public void Awake()
	{
		Init ();
		_this = this;
	}

	private void Init()
	{
		// Indices 0 to 8 each pick one AudioSource from the GetCommponent component on this
		// GameObject, so the order here decides which source each field gets.
		GetCommponent com = GetComponent<GetCommponent>();
		bgMusic = com.GetDefaultGB<AudioSource>(0);
		bgEffect = com.GetDefaultGB<AudioSource>(1);
		flyCarEffect = com.GetDefaultGB<AudioSource>(2);
		carEffect = com.GetDefaultGB<AudioSource>(3);
		wariningEffect = com.GetDefaultGB<AudioSource>(4);
		bossEffect = com.GetDefaultGB<AudioSource>(5);
		propEffect = com.GetDefaultGB<AudioSource>(6);
		cellectEffect = com.GetDefaultGB<AudioSource>(7);
		pressMonsterEffect = com.GetDefaultGB<AudioSource>(8);
	}

	void Start()
	{
		// Only the level fields change here; the AudioSources keep whatever volume they had until
		// SetVolume is called.
		bgVolume = 1;
		efVolume = 1;
		bgMusicON = true;
		bgEffectON = true;
	}

	/// <summary>
	/// Plays the music.
	/// </summary>
	/// <param name="music">Music.</param>
	public void PlayMusic(string music)
	{
		// Returns when the music level is 0 or the same name is already current, so repeat calls
		// with one name don't restart the track.
		if (bgVolume <= 0 || curBG == music) {
			return;
		}

		AudioClip clip = ResManager.LoadObject ("Audio/music/" + music) as AudioClip;
		if (clip == null) {
			GLogger.LogWarning(music + "do not exist");
			return;
		}
		bgMusic.clip = clip;
		curBG = bgMusic.clip.name;

            // With music switched off, the clip and curBG are still set, so a later call with the
            // same name returns early above without playing it.
            if (bgMusicON == false)
                return;
		bgMusic.Play ();
	}

	/// <summary>
	/// Sets the background music or effect volume.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="volume">Volume.</param>
	public void SetVolume(int type, int volume)
	{
		if (type == EffectType.BGMUSIC) {
			bgVolume = volume;
			// Maps the integer level onto AudioSource's 0 to 1 range; for example, 5 becomes 0.5
			// and 10 is full volume.
			bgMusic.volume = (float)volume / 10;
			// Zero stops the music; any other level calls Play, which restarts the assigned clip
			// whether or not bgMusicON is set.
			if(volume == 0)
			{
				bgMusic.Stop();
			}else
			{
				bgMusic.Play();
			}
		}else {
			efVolume = volume;
			// Only bgEffect takes the new volume; the other effect sources keep theirs.
			bgEffect.volume = (float)volume / 10;
		}
	}

	/// <summary>
	/// Plays the effect.
	/// </summary>
	/// <param name="effect">Effect.</param>
	public void PlayEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		// A missing clip is logged as an error here, while the other effect methods return
		// silently.
		if(clip == null)
		{
			GLogger.LogError(effect + "do not exist");
			return;
		}
		// bgEffect is shared, so a new effect replaces one still playing on it.
		bgEffect.clip = clip;
		bgEffect.Play ();
	}

	//与飞行机器接触时的音乐，会被下一个音乐覆盖
	public void PlayCarEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		carEffect.clip = clip;
		carEffect.Play();
	}

	public void PlayCellectEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		cellectEffect.clip = clip;
		cellectEffect.Play();
	}

	public void PlayPressMonsterEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		pressMonsterEffect.clip = clip;
		pressMonsterEffect.Play();
	}

	//与飞行机器接触时的飞行音乐，会被下一个音乐覆盖，需要强行stop
	public void PlayFlyCarEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		flyCarEffect.clip = clip;
		// Looping, and calling Play only when the source is idle, let callers invoke this
		// repeatedly without restarting the sound; StopFlyCarEffect clears loop and stops it.
		flyCarEffect.loop = true;
		if(!flyCarEffect.isPlaying)flyCarEffect.Play();
	}

	public void StopFlyCarEffect()
	{
		flyCarEffect.loop = false;
		if(flyCarEffect.isPlaying)flyCarEffect.Stop();
	}

	//与飞行机器接触时的警报音乐，会被下一个音乐覆盖，需要强行stop
	public void PlayWarningEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		wariningEffect.clip = clip;
		wariningEffect.loop = true;
		if(!wariningEffect.isPlaying)wariningEffect.Play();
	}

	public void StopWarningEffect()
	{
		wariningEffect.loop = false;
		if(wariningEffect.isPlaying)wariningEffect.Stop();
	}

	//boss来袭时的飞行音乐，会被下一个音乐覆盖，需要强行stop
	public void PlayBossEffect(string effect)
	{
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		bossEffect.clip = clip;
		bossEffect.Play();
	}
	
	public void StopBossEffect()
	{
		bossEffect.loop = false;
		if(bossEffect.isPlaying)bossEffect.Stop();
	}

	public void PlaypropEffect(string effect){
        if (efVolume <= 0 || bgEffectON == false)
            return;
		AudioClip clip = ResManager.LoadObject ("Audio/sfx/" + effect) as AudioClip;
		if(clip == null)
		{
			return;
		}
		propEffect.clip = clip;
		
		propEffect.Play ();
	}

	/// <summary>
	/// 开关背景音乐
	/// </summary>
	/// <param name="IsOn">If set to <c>true</c> background music is on.</param>
	public void SetbgMusicIsOn(bool IsOn)
	{
		// Only the flag changes; music already playing continues, and the flag takes effect on the
		// next PlayMusic call.
		bgMusicON = IsOn;
	}

	/// <summary>
	/// 开关音效
	/// </summary>
	/// <param name="IsOn">If set to <c>true</c> sound effects are on.</param>
	public void SetbgEffectIsOn(bool IsOn)
	{
		// Checked by each effect method before loading; sounds already playing are not stopped.
		bgEffectON = IsOn;
	}
}
