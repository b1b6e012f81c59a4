/*
 * Keeps the player's progress across scene loads. Start builds the achievement objects and reads
 * everything from PlayerPrefs. Starter, called again when a scene loads, closes the run: it
 * updates the score counters, recomputes per-30 rates, writes everything back and recounts
 * achievements. Saving and loading share key names, including one key per value of each
 * achievement enum. Both also mark the control button that matches controlType.
 */
using System;
using UnityEngine;

[Serializable]
public class Controller_script : MonoBehaviour
{
    public bool zmiana = false;
    public int aktualna_scena = 0;
    [NonSerialized]
    public static bool IsChange = false;
    /// <summary>
    /// 1 marks the Button_Fingers button and 2 marks Button_Acel; any other value marks neither.
    /// Loading replaces this with the stored value, which is 0 when the key is absent.
    /// </summary>
    public int controlType = 1;
    private NumbersCTRL coinsCounter;
    private NumbersCTRL metersCounter;
    private NumbersCTRL bestCoinsCounter;
    private NumbersCTRL bestMetersCounter;
    /// <summary>
    /// Only grows, through increseBaseTime; healtFromTime turns it into (base + 1) / 100.
    /// </summary>
    private int baseTimeInSec = 30;
    /// <summary>
    /// Created in Start and shared by the five achievement helpers. Saving, loading and clearStats
    /// all go through it, so they need Start to have run first.
    /// </summary>
    public Achievements achievements;
    private CoinsAchievement coinsAchievement;
    private MetersAchievement metersAchievement;
    private ChocolateAchievement chocolateAchievement;
    private ShieldAchievement shieldAchievement;
    private StartGameAchievement startGameAchievement;
    private bool endGame;
    /// <summary>
    /// Music_Icon sets Music_Level to 0 and reads it to pick its texture. Neither level is written
    /// to PlayerPrefs.
    /// </summary>
    public float Sound_Level = 1f;
    public float Music_Level = 1f;
    /// <summary>
    /// Score of the run just ended, which finishGame shows and compares against the records.
    /// </summary>
    public int actualResultMeters;
    public int actualResultCoins;
    /// <summary>
    /// Takes actualPositionZ only when the meter record is beaten, so it belongs to the record run.
    /// </summary>
    public float bestPositionZ = 0f;
    public int bestResultMeters = 0;
    public int bestResultCoins = 0;
    public int lastResultMeters = 0;
    public int lastResultCoins = 0;
    /// <summary>
    /// Lifetime totals are saved under keys of the same names, except globalSpendedTime, which uses
    /// the key globalTime.
    /// </summary>
    public int globalMeters = 0;
    public int globalCoins = 0;
    public int goldCoins = 0;
    public int silverCoins = 0;
    public int bronzeCoins = 0;
    public int gameStarterCounter = 0;
    public float actualPositionZ;
    public int chocolateCounter = 0;
    private float chocolateTime = 0f;
    public int globalSpendedTime = 0;
    public int shieldCounter = 0;
    private float shieldTime = 0f;
    /// <summary>
    /// Per-30 rates of the lifetime totals, recomputed by StatisticLogs and saved as floats.
    /// </summary>
    public float StatisticglobalMeters;
    public float StatisticglobalCoins;
    public float StatisticgoldCoins;
    public float StatisticsilverCoins;
    public float StatisticbronzeCoins;
    public float StatisticshieldCounter;
    public float StatisticchocolateCounter;
    /// <summary>
    /// The count before the latest Starter and the count after it; their difference is the number
    /// of achievements newly done. replaceAchievementQty copies the actual count into the last
    /// count.
    /// </summary>
    public int lastAchievementQty = 0;
    public int actualAchievementQty = 0;

    public virtual void Start()
    {
        // The achievements object must exist before loadResults, which writes stored values into
        // it.
        achievements = new Achievements(this);
        this.coinsAchievement = new CoinsAchievement(achievements);
        this.metersAchievement = new MetersAchievement(achievements);
        this.startGameAchievement = new StartGameAchievement(achievements);
        this.chocolateAchievement = new ChocolateAchievement(achievements);
        this.shieldAchievement = new ShieldAchievement(achievements);
        loadResults();
        achievements.countAchievementTime();
        // Both counts start equal, so no achievement looks new right after launch.
        lastAchievementQty = achievements.countAchievementsDone();
        actualAchievementQty = lastAchievementQty;
    }

    public virtual void Awake()
    {
        // Keeps the controller alive across scene loads, so Controller_Create can find it instead
        // of making another.
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public virtual void Update()
    {
    }

    public virtual void Starter()
    {
        // Order matters: records are updated first, rates are derived from the totals next, and
        // only then is everything saved.
        finishGame();
        StatisticLogs();
        SaveResults();
        achievements.allAchievementsDone();
        actualAchievementQty = achievements.countAchievementsDone();
    }

    public virtual void SaveResults()
    {
        Debug.Log("Writing Data!");
        // DeleteAll removes every stored key first, so any key not rewritten below is lost.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("StatisticglobalMeters", StatisticglobalMeters);
        PlayerPrefs.SetFloat("StatisticglobalCoins", StatisticglobalCoins);
        PlayerPrefs.SetFloat("StatisticgoldCoins", StatisticgoldCoins);
        PlayerPrefs.SetFloat("StatisticsilverCoins", StatisticsilverCoins);
        PlayerPrefs.SetFloat("StatisticbronzeCoins", StatisticbronzeCoins);
        PlayerPrefs.SetFloat("StatisticshieldCounter", StatisticshieldCounter);
        PlayerPrefs.SetFloat("StatisticchocolateCounter", StatisticchocolateCounter);
        PlayerPrefs.SetInt("controlType", controlType);
        PlayerPrefs.SetInt("globalTime", globalSpendedTime);
        PlayerPrefs.SetInt("globalMeters", globalMeters);
        PlayerPrefs.SetInt("globalCoins", globalCoins);
        PlayerPrefs.SetInt("bestResultMeters", bestResultMeters);
        PlayerPrefs.SetInt("bestResultCoins", bestResultCoins);
        PlayerPrefs.SetFloat("bestPositionZ", this.bestPositionZ);
        PlayerPrefs.SetInt("goldCoins", goldCoins);
        PlayerPrefs.SetInt("silverCoins", silverCoins);
        PlayerPrefs.SetInt("bronzeCoins", bronzeCoins);
        PlayerPrefs.SetInt("gameStarterCounter", gameStarterCounter);
        PlayerPrefs.SetInt("chocolateCounter", chocolateCounter);
        PlayerPrefs.SetInt("shieldCounter", shieldCounter);
        // Each enum value's name is the key and its index i goes to the getter, so the enum order
        // must match what the getters expect. Renaming a value leaves its stored number unread.
        for (int i = 0; i < Enum.GetValues(typeof(coinsAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(coinsAchievement)).GetValue(i).ToString(), achievements.getCollectedCoinsAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(goldCoinsAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(goldCoinsAchievement)).GetValue(i).ToString(), achievements.getCollectedGoldenCoinsAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(silverCoinsAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(silverCoinsAchievement)).GetValue(i).ToString(), achievements.getCollectedSilverCoinsAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(bronzeCoinsAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(bronzeCoinsAchievement)).GetValue(i).ToString(), achievements.getCollectedBronzeCoinsAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(metersAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(metersAchievement)).GetValue(i).ToString(), achievements.getMetersAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(chocolateAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(chocolateAchievement)).GetValue(i).ToString(), achievements.getCollectedChocolateAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(shieldAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(shieldAchievement)).GetValue(i).ToString(), achievements.getCollectedShieldAchievement(i));
        }
        for (int i = 0; i < Enum.GetValues(typeof(startGameAchievement)).Length; i++)
        {
            PlayerPrefs.SetInt(Enum.GetValues(typeof(startGameAchievement)).GetValue(i).ToString(), achievements.getGameStartAchievement(i));
        }
        // Both lookups need the named button object in the active scene for setMe to be reached.
        if (this.controlType == 1)
        {
            (GameObject.Find("Button_Fingers").GetComponent(typeof(Button_Fingers_Pressed)) as Button_Fingers_Pressed).setMe();
        }
        else if (this.controlType == 2)
        {
            (GameObject.Find("Button_Acel").GetComponent(typeof(Button_Acel_Pressed)) as Button_Acel_Pressed).setMe();
        }
    }

    public virtual void loadResults()
    {
        // Absent keys read as 0 or 0f, so on a first launch every total starts at zero.
        globalSpendedTime = PlayerPrefs.GetInt("globalTime");
        StatisticglobalMeters = PlayerPrefs.GetFloat("StatisticglobalMeters");
        StatisticglobalCoins = PlayerPrefs.GetFloat("StatisticglobalCoins");
        StatisticgoldCoins = PlayerPrefs.GetFloat("StatisticgoldCoins");
        StatisticsilverCoins = PlayerPrefs.GetFloat("StatisticsilverCoins");
        StatisticbronzeCoins = PlayerPrefs.GetFloat("StatisticbronzeCoins");
        StatisticshieldCounter = PlayerPrefs.GetFloat("StatisticshieldCounter");
        StatisticchocolateCounter = PlayerPrefs.GetFloat("StatisticchocolateCounter");
        // A missing key gives 0, which matches neither branch, so no control button is marked.
        controlType = PlayerPrefs.GetInt("controlType");
        if (this.controlType == 1)
        {
            (GameObject.Find("Button_Fingers").GetComponent(typeof(Button_Fingers_Pressed)) as Button_Fingers_Pressed).setMe();
        }
        else if (this.controlType == 2)
        {
            (GameObject.Find("Button_Acel").GetComponent(typeof(Button_Acel_Pressed)) as Button_Acel_Pressed).setMe();
        }
        globalMeters = PlayerPrefs.GetInt("globalMeters");
        globalCoins = PlayerPrefs.GetInt("globalCoins");
        bestResultMeters = PlayerPrefs.GetInt("bestResultMeters");
        bestResultCoins = PlayerPrefs.GetInt("bestResultCoins");
        bestPositionZ = PlayerPrefs.GetFloat("bestPositionZ");
        goldCoins = PlayerPrefs.GetInt("goldCoins");
        silverCoins = PlayerPrefs.GetInt("silverCoins");
        bronzeCoins = PlayerPrefs.GetInt("bronzeCoins");
        gameStarterCounter = PlayerPrefs.GetInt("gameStarterCounter");
        chocolateCounter = PlayerPrefs.GetInt("chocolateCounter");
        shieldCounter = PlayerPrefs.GetInt("shieldCounter");
        // These loops mirror SaveResults index for index, using the same enum names as keys.
        for (int i = 0; i < Enum.GetValues(typeof(coinsAchievement)).Length; i++)
        {
            achievements.setCollectedCoinsAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(coinsAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(goldCoinsAchievement)).Length; i++)
        {
            achievements.setCollectedGoldenCoinsAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(goldCoinsAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(silverCoinsAchievement)).Length; i++)
        {
            achievements.setCollectedSilverCoinsAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(silverCoinsAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(bronzeCoinsAchievement)).Length; i++)
        {
            achievements.setCollectedBronzeCoinsAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(bronzeCoinsAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(metersAchievement)).Length; i++)
        {
            achievements.setMetersAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(metersAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(chocolateAchievement)).Length; i++)
        {
            achievements.setCollectedChocolateAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(chocolateAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(shieldAchievement)).Length; i++)
        {
            achievements.setCollectedShieldAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(shieldAchievement)).GetValue(i).ToString()));
        }
        for (int i = 0; i < Enum.GetValues(typeof(startGameAchievement)).Length; i++)
        {
            achievements.setGameStartAchievement(i, PlayerPrefs.GetInt(Enum.GetValues(typeof(startGameAchievement)).GetValue(i).ToString()));
        }
    }

    public virtual void finishGame()
    {
        // The counters are found by name on each call, so the scene that calls Starter must
        // contain all four.
        metersCounter = GameObject.Find("Meters_counter").GetComponent(typeof(NumbersCTRL)) as NumbersCTRL;
        coinsCounter = GameObject.Find("Coins_counter").GetComponent(typeof(NumbersCTRL)) as NumbersCTRL;
        bestMetersCounter = GameObject.Find("Meters_counter_best").GetComponent(typeof(NumbersCTRL)) as NumbersCTRL;
        bestCoinsCounter = GameObject.Find("Coins_counter_best").GetComponent(typeof(NumbersCTRL)) as NumbersCTRL;
        metersCounter.updatePoints(actualResultMeters);
        coinsCounter.updatePoints(actualResultCoins);
        this.lastResultMeters = actualResultMeters;
        this.lastResultCoins = actualResultCoins;
        // Only a strictly higher value counts. With a best of 120, a run of 150 sets best to 150
        // and takes this run's position; a run of 120 changes nothing.
        if (this.bestResultMeters < this.actualResultMeters)
        {
            this.bestResultMeters = this.actualResultMeters;
            this.bestPositionZ = this.actualPositionZ;
        }
        // Coins are tracked separately, so the best coin run and the best meter run may be
        // different runs.
        if (this.bestResultCoins < this.actualResultCoins)
        {
            this.bestResultCoins = this.actualResultCoins;
        }
        bestMetersCounter.updatePoints(bestResultMeters);
        bestCoinsCounter.updatePoints(bestResultCoins);
    }

    /// <summary>
    /// These getters return lifetime totals, not the result of the last run.
    /// </summary>
    public virtual int getCoins()
    {
        return this.globalCoins;
    }

    public virtual int getGoldCoins()
    {
        return this.goldCoins;
    }

    public virtual int getSilverCoins()
    {
        return this.silverCoins;
    }

    public virtual int getBronzeCoins()
    {
        return this.bronzeCoins;
    }

    public virtual int getMeters()
    {
        return this.globalMeters;
    }

    public virtual int getGameStarted()
    {
        return this.gameStarterCounter;
    }

    public virtual int getChocolate()
    {
        return this.chocolateCounter;
    }

    public virtual int getShield()
    {
        return this.shieldCounter;
    }

    public virtual void increseBaseTime(int howMany)
    {
        this.baseTimeInSec += howMany;
    }

    public virtual float healtFromTime()
    {
        // Dividing by 100f keeps the result fractional: a base of 30 gives 31 / 100f = 0.31.
        return (this.baseTimeInSec + 1) / 100f;
    }

    public virtual void StatisticLogs()
    {
        // Converting to float first makes the divisions fractional. For example, globalMeters 600
        // with globalSpendedTime 120 gives 600 / 120 * 30 = 150. A time of 0 yields infinity, or
        // NaN when the total is also 0.
        float i = this.globalSpendedTime;
        this.StatisticglobalMeters = this.globalMeters / i * 30;
        this.StatisticglobalCoins = this.globalCoins / i * 30;
        this.StatisticgoldCoins = this.goldCoins / i * 30;
        this.StatisticsilverCoins = this.silverCoins / i * 30;
        this.StatisticbronzeCoins = this.bronzeCoins / i * 30;
        this.StatisticshieldCounter = this.shieldCounter / i * 30;
        this.StatisticchocolateCounter = this.chocolateCounter / i * 30;
    }

    /// <summary>
    /// controlType and the sound and music levels are not reset, so the control choice is saved
    /// back unchanged.
    /// </summary>
    public virtual void clearStats()
    {
        actualResultMeters = 0;
        actualResultCoins = 0;
        bestPositionZ = 0f;
        bestResultMeters = 0;
        bestResultCoins = 0;
        lastResultMeters = 0;
        lastResultCoins = 0;
        globalMeters = 0;
        globalCoins = 0;
        goldCoins = 0;
        silverCoins = 0;
        bronzeCoins = 0;
        gameStarterCounter = 0;
        actualPositionZ = 0;
        chocolateCounter = 0;
        chocolateTime = 0f;
        globalSpendedTime = 0;
        shieldCounter = 0;
        shieldTime = 0f;
        StatisticglobalMeters = 0;
        StatisticglobalCoins = 0;
        StatisticgoldCoins = 0;
        StatisticsilverCoins = 0;
        StatisticbronzeCoins = 0;
        StatisticshieldCounter = 0;
        StatisticchocolateCounter = 0;
        // Achievements are cleared before SaveResults, so the wiped state is what replaces the
        // deleted keys.
        achievements.clear();
        SaveResults();
        // The counts reset after saving because they are not part of the saved data.
        lastAchievementQty = 0;
        actualAchievementQty = 0;
    }

    public virtual void replaceAchievementQty()
    {
        this.lastAchievementQty = this.actualAchievementQty;
    }
}
