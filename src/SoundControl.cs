/*
 * Plays the game's sound effects through one AudioSource and fades a second one, mapping SoundList
 * values to AudioClips assigned on the component. Awake publishes the static instance, applies the
 * saved "MuteCheckPrefs" setting and starts a self-rescheduling loop of random crowd sounds.
 * PlaySound, PlayClip and SetState each read that same key and play only when it is 0. The volume
 * methods tween both sources with DOTween, and PlayClip swaps ShotHit1 and RandomCrowd1 for a
 * random variant before GetSound looks up the clip.
 */
using UnityEngine;
using DG.Tweening;

public class SoundControl : MonoBehaviour, ISoundControl
{
    public static SoundControl instance { get; private set; }
    /// <summary>
    /// The integer overload of Random.Range excludes max, so i is 0, 1 or 2 and every value hits a
    /// case; the trailing return only satisfies the compiler.
    /// </summary>
    private SoundList GetRandomShot()
    {
        int max = 3;
        int i = Random.Range(0, max);
        switch (i)
        {
            case 0: return SoundList.ShotHit1;
            case 1: return SoundList.ShotHit2;
            case 2: return SoundList.ShotHit3;

        }

        return SoundList.ShotHit1;
    }

    /// <summary>
    /// With max 4, i is 0 to 3, so each of the four crowd clips is equally likely.
    /// </summary>
    private SoundList GetRandomCrowd()
    {
        int max = 4;
        int i = Random.Range(0, max);
        switch (i)
        {
            case 0: return SoundList.RandomCrowd1;
            case 1: return SoundList.RandomCrowd2;
            case 2: return SoundList.RandomCrowd3;
            case 3: return SoundList.RandomCrowd4;

        }

        return SoundList.RandomCrowd4;
    }

    public AudioClip BG;
    public AudioClip CollectCoin;
    public AudioClip CollectDive;
    public AudioClip NotOut;
    public AudioClip Out;
    public AudioClip PerfectRun;
    public AudioClip RandomCrowd1;
    public AudioClip RandomCrowd2;
    public AudioClip RandomCrowd3;
    public AudioClip RandomCrowd4;
    public AudioClip ShortRun;
    public AudioClip ShotHit1;
    public AudioClip ShotHit2;
    public AudioClip ShotHit3;
    public AudioClip ShotHitSix;
    public AudioClip SixSiddhu;
    public AudioClip SlowRun;
    public AudioClip ThirdUmpireTickTock;
    public AudioClip UseDive;
    public AudioClip IntroFX;
    public AudioClip CoinToss;
    public AudioClip ButtonClick;
    public AudioClip StumpsBreak;
    public AudioClip Victory;
    public AudioClip WinGift;
    public AudioClip WinPrize;
    public AudioClip GiftBounce;
    /// <summary>
    /// Awake overwrites this with the AudioSource on the same GameObject, while source2 is never
    /// looked up and must already be set when Awake writes its volume.
    /// </summary>
    public AudioSource source;
    public AudioSource source2;
    private void Awake()
    {
        source = GetComponent<AudioSource>();
        instance = this;
        // The first crowd sound comes 2 seconds after Awake; RandomSound then schedules each
        // following one itself.
        Invoke(nameof(RandomSound), 2);
        source2.volume = 0.4f;
        // GetInt returns 0 when the key was never saved, so a fresh install starts with both
        // sources enabled; any non-zero value disables them and is written back as 1.
        if (PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
        {
            ToggleAudioSource(false);
            PlayerPrefs.SetInt("MuteCheckPrefs",0);
        }
        else
        {
            ToggleAudioSource(true);
            PlayerPrefs.SetInt("MuteCheckPrefs", 1);
        }
    }

    private int time;
    
    public float FadeTime = 1f;
    /// <summary>
    /// Silences both sources over 0.1 seconds, while VolumeZero1 silences only source2;
    /// VolumeNormal returns them to 0.4 and 0.7.
    /// </summary>
    public void VolumeZero()
    {
        source2.DOFade(0f,0.1f);
        source.DOFade(0f, 0.1f);
    }
    public void VolumeZero1()
    {
        source2.DOFade(0f, 0.1f);
    }

    public void VolumeNormal()
    {
        source2.DOFade(0.4f, 0.1f);
        source.DOFade(0.7f, 0.1f);
    }
    /// <summary>
    /// Only source2 is faded, over FadeTime seconds, and source is left at its current volume.
    /// </summary>
    public void VolumeDown()
    {
        source2.DOFade(0.4f, FadeTime);

    }
    public void VolumeUp()
    {
        source2.DOFade(1f, FadeTime);
        source.DOFade(0.7f, FadeTime);
    }
    public void VolumePlayUp()
    {
        source2.DOFade(1f, 0.1f);
        source.DOFade(0.7f, 0.1f);

    }
    public SoundList soundList;
    /// <summary>
    /// Passing RandomCrowd1 makes PlayClip pick one of the four crowd clips. CancelInvoke drops
    /// every pending Invoke on this behaviour so only one loop stays scheduled, and the integer
    /// Random.Range(10,20) waits 10 to 19 seconds.
    /// </summary>
    private void RandomSound()
    {
        PlayClip(SoundList.RandomCrowd1);
        CancelInvoke();
        int delay = Random.Range(10,20);
        Invoke(nameof(RandomSound),delay);

    }
    /// <summary>
    /// Any SoundList value without a case here falls through to the BG clip.
    /// </summary>
    AudioClip GetSound(SoundList s)
    {
        switch (s)
        {
            case SoundList.BG: return BG;
            case SoundList.CollectCoin: return CollectCoin;
            case SoundList.CollectDive: return CollectDive;
            case SoundList.NotOut: return NotOut;
            case SoundList.Out: return Out;
            case SoundList.PerfectRun: return PerfectRun;
            case SoundList.RandomCrowd1: return RandomCrowd1;
            case SoundList.RandomCrowd2: return RandomCrowd2;
            case SoundList.RandomCrowd3: return RandomCrowd3;
            case SoundList.RandomCrowd4: return RandomCrowd4;
            case SoundList.ShortRun: return ShortRun;
            case SoundList.ShotHit1: return ShotHit1;
            case SoundList.ShotHit2: return ShotHit2;
            case SoundList.ShotHit3: return ShotHit3;
            case SoundList.ShotHitSix: return ShotHitSix;
            case SoundList.SixSiddhu: return SixSiddhu;
            case SoundList.SlowRun: return SlowRun;
            case SoundList.ThirdUmpireTickTock: return ThirdUmpireTickTock;
            case SoundList.UseDive: return UseDive;
            case SoundList.IntroFX: return IntroFX;
            case SoundList.CoinToss: return CoinToss;
            case SoundList.ButtonClick: return ButtonClick;
            case SoundList.StumpsBreak: return StumpsBreak;
            case SoundList.Victory: return Victory;
            case SoundList.WinGift: return WinGift;
            case SoundList.WinPrize: return WinPrize;
            case SoundList.GiftBounce: return GiftBounce;
            
        }
        return BG;
    }

    /// <summary>
    /// True disables both sources, matching a non-zero mute value in Awake; the saved preference
    /// itself is not changed here.
    /// </summary>
    public void ToggleAudioSource(bool em)
    {
        if (em)
        {
            source.enabled = false;
            source2.enabled = false;
        }
        else
        {
            source.enabled = true;
            source2.enabled = true;
        }

    }

    public void PlaySound(AudioClip s)
    {
        if (PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
        {
            source.PlayOneShot(s);
        }
    }
    /// <summary>
    /// For example, ShotHit1 becomes ShotHit1, ShotHit2 or ShotHit3 at random, and RandomCrowd1 one
    /// of four crowd clips; any other value plays as given.
    /// </summary>
    public void PlayClip(SoundList l)
    {
        SoundList s = l;
        if (l == SoundList.ShotHit1)
        {
            s = GetRandomShot();
        }
        else if (l == SoundList.RandomCrowd1)
        {
            s = GetRandomCrowd();
        }
        if (PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
        {
            source.PlayOneShot(GetSound(s));
        }
    }

    /// <summary>
    /// Each n from 0 to 10 plays a fixed clip with no random choice; 3 and 4 both give ShotHit3, 0
    /// and 8 both give PerfectRun, and any other n plays nothing.
    /// </summary>
    public void SetState(int n)
    {
        if (PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
        {
            switch (n)
            {
                case 0:
                    source.PlayOneShot(PerfectRun);
                    break;
                case 1:
                    source.PlayOneShot(ShotHit1);
                    break;
                case 2:
                    source.PlayOneShot(ShotHit2);
                    break;
                case 3:
                    source.PlayOneShot(ShotHit3);
                    break;
                case 4:
                    source.PlayOneShot(ShotHit3);
                    break;
                case 5:
                    source.PlayOneShot(ShotHitSix);
                    break;
                case 6:
                    source.PlayOneShot(NotOut);
                    break;
                case 7:
                    source.PlayOneShot(Out);
                    break;
                case 8:
                    source.PlayOneShot(PerfectRun);
                    break;
                case 9:
                    source.PlayOneShot(ShortRun);
                    break;
                case 10:
                    source.PlayOneShot(SlowRun);
                    break;
                default:

                    break;
            }
        }
    }
}
