/*
 * Plays voice and effect sounds through one static instance. Awake registers the first repository
 * and fills a name-keyed dictionary of clip definitions, which PlaySound uses to play on an idle
 * source from a shared pool. The hurt and laughter methods instead rotate through fixed source
 * arrays, picking the male or female array from Store.SEX_INDEX, while the agreement method
 * rotates through the female array alone. UpdateHurtSound swaps which handler answers
 * Observer.RecieveAttack. Every static member reads instanse, so the repository's Awake must run
 * before any of them.
 */
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// One named sound for PlaySound: randomPintch is the largest pitch offset on either side of 1, and
/// volumeLevel is copied onto the source before playing.
/// </summary>
[System.Serializable]
public class AudioDefinition
{
    public string name;
    public AudioClip clip;
    public float randomPintch;
    public float volumeLevel;
}
public class AudioRepository : MonoBehaviour
{
    [SerializeField] private AudioDefinition[] audioDefinitions;
    private AudioDefinition tempAd;
    [Header("Стоны мужчин и женщин")]
    [SerializeField] private AudioSource[] maleSounds;
    [SerializeField] private AudioSource[] femaleSounds;
    [Header("Хохот мужчин и женщин")]
    [SerializeField] private AudioSource[] maleLaughters;
    [SerializeField] private AudioSource[] femaleLaughthers;
    [Header("Согласие мужчин и женщин")]
    [SerializeField] private AudioSource[] maleAgrements;
    [SerializeField] private AudioSource[] femaleAgrements;
    [SerializeField] private AudioClip[] combatMusic;
    public static AudioRepository instanse;
    private System.Collections.Generic.Dictionary<string, AudioDefinition> DIC_D;
    [Tooltip("Перечислить универсальные аудиоисточники")]
    [SerializeField] private AudioSource[] freeAudioSourses;
    /// <summary>
    /// Current slot of each rotating source array. Each starts at 0, so the first call plays slot 1
    /// when the array has more than one source.
    /// </summary>
    private int mIndex, fIndex, mLaInndex, fLaIndex, mAgreIndex, fAgreIndex;

    private void Awake()
    {
        if (instanse == null)
        {
            instanse = this;
            DontDestroyOnLoad(gameObject);
            DIC_D = new System.Collections.Generic.Dictionary<string, AudioDefinition>();//создаем словарь для звука
            foreach (AudioDefinition ad in audioDefinitions)
            {
                // Indexer assignment rather than Add, so a repeated name replaces the earlier
                // definition instead of throwing.
                DIC_D[ad.name] = ad;
            }
        }
    }
    int n;
    public static AudioClip RANDOM_COMBAT_AUDIO
    {
        get
        {
            // Random.Range with ints excludes the upper bound, so the result is 0 to Length - 1.
            // An empty combatMusic array makes the index throw.
            instanse.n = Random.Range(0, instanse.combatMusic.Length);
            return instanse.combatMusic[instanse.n];
        }
    }

    public static void Disagreement()
    {
        if (Store.SEX_INDEX == 0) PlaySound("LeaveMeMale");
        else PlaySound("LeaveMeFemale");
    }
    public static void PlaySound(string soundName)
    {
        // Uses the first source that is not playing, and drops the request if every source is
        // busy. The name must be a dictionary key, or the lookup throws once an idle source is
        // found. With randomPintch 0.1 the pitch lands between 0.9 and 1.1.
        int value = instanse.freeAudioSourses.Length;
        for (int i = 0; i < value; i++)
        {
            if (!instanse.freeAudioSourses[i].isPlaying)
            {
                instanse.tempAd = instanse.DIC_D[soundName];
                instanse.freeAudioSourses[i].pitch = 1 + Random.Range(-instanse.tempAd.randomPintch, instanse.tempAd.randomPintch);
                instanse.freeAudioSourses[i].volume = instanse.tempAd.volumeLevel;
                instanse.freeAudioSourses[i].PlayOneShot(instanse.tempAd.clip);
                return;
            }
        }
    }
    public static void UpdateHurtSound(bool runTobase)
    {
        // Removing the other handler before adding this one keeps only one of the two reactions
        // attached, so an attack brings either the wall hit sound or the hurt voice.
        if (runTobase)
        {
            Observer.RecieveAttack.RemoveListener(TakeDamageInSturm);
            Observer.RecieveAttack.AddListener(instanse.LightingShield);
        }
        else
        {
            Observer.RecieveAttack.RemoveListener(instanse.LightingShield);
            Observer.RecieveAttack.AddListener(TakeDamageInSturm);
        }
    }
    //Если игрок оборонялся в биту
    private void LightingShield(int damageAmount)
    {
        PlaySound("WallHit");
    }
    // Если игрок в штур шел
    private static void TakeDamageInSturm(int damageAmount)
    {
        HurtSound();
    }
    public static void HurtSound()
    {
        int length;
        if (Store.SEX_INDEX == 0)
        {
            // A source that is still playing blocks the whole call, so the index stays put and
            // this array starts no overlapping groan.
            if (instanse.maleSounds[instanse.mIndex].isPlaying) return;
            // With Length - 1 as the bound, the index wraps to 0 after reaching Length - 1. With 4
            // sources the turn is 1,2,3,0,1, so each one is used.
            length = instanse.maleSounds.Length - 1;
            if (instanse.mIndex < length) instanse.mIndex++;
            else instanse.mIndex = 0;
            instanse.maleSounds[instanse.mIndex].Play();
        }
        else
        {
            if (instanse.femaleSounds[instanse.fIndex].isPlaying) return;
            length = instanse.femaleSounds.Length - 1;
            if (instanse.fIndex < length) instanse.fIndex++;
            else instanse.fIndex = 0;
            instanse.femaleSounds[instanse.fIndex].Play();
        }
    }
    public static void LaugtherSound()
    {
        int length;
        if (Store.SEX_INDEX == 0)
        {
            if (instanse.maleLaughters[instanse.mLaInndex].isPlaying) return;
            length = instanse.maleLaughters.Length - 1;
            if (instanse.mLaInndex < length) instanse.mLaInndex++;
            else instanse.mLaInndex = 0;
            instanse.maleLaughters[instanse.mLaInndex].Play();
        }
        else
        {
            if (instanse.femaleLaughthers[instanse.fLaIndex].isPlaying) return;
            length = instanse.femaleLaughthers.Length - 1;
            if (instanse.fLaIndex < length) instanse.fLaIndex++;
            else instanse.fLaIndex = 0;
            instanse.femaleLaughthers[instanse.fLaIndex].Play();
        }
    }
    public static void AgreedSound()
    {
        // Each play gets a pitch between 0.8 and 1.2.
        if (instanse.femaleAgrements[instanse.fAgreIndex].isPlaying) return;
        int length = instanse.femaleAgrements.Length - 1;
        if (instanse.fAgreIndex < length) instanse.fAgreIndex++;
        else instanse.fAgreIndex = 0;
        instanse.femaleAgrements[instanse.fAgreIndex].pitch = 1 + Random.Range(-0.2f, 0.2f);
        instanse.femaleAgrements[instanse.fAgreIndex].Play();
    }
}
