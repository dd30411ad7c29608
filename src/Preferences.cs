/*
 * Keeps ten integer settings in memory and persists them with Unity's PlayerPrefs, reached through
 * a lazily created single instance. The first read of Instance runs the constructor, which loads
 * every key with its default. Each property getter returns the cached field. Each setter stores
 * the value, then rewrites all ten keys and flushes them to disk. Reset wipes storage and reloads,
 * so the cached values drop back to their defaults.
 */
using UnityEngine;


public class Preferences {


    /// <summary>
    /// Stays null until the first Instance access creates the object.
    /// </summary>
    private static Preferences _instance;

    private int _gold;
    private int _money;
    private int _skull_1;
    private int _skull_2;
    private int _ads;
    private int _isRate;
    private int _phone;
    private int _fuel;
    /// <summary>
    /// Load in the constructor overwrites these initializers; its defaults for level and rateUs are
    /// also 1.
    /// </summary>
    private int _level = 1;
    private int _rateUs = 1;


    /// <summary>
    /// Private, so the only instance comes from Instance; loading here means no getter can return a
    /// value before storage has been read.
    /// </summary>
    private Preferences() {
        Load();
    }

    public static Preferences Instance {
        get {
            // The first access constructs and loads; every later access returns the same object.
            if (_instance == null) {
                _instance = new Preferences();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Missing keys fall back to the second argument, so a fresh install gives level 1, rateUs 1
    /// and zero for the other eight.
    /// </summary>
    private void Load() {
        _isRate = PlayerPrefs.GetInt("israte", 0);
        _level = PlayerPrefs.GetInt("level", 1);
        _gold = PlayerPrefs.GetInt("gold", 0);
        _money = PlayerPrefs.GetInt("money", 0);
        _skull_1 = PlayerPrefs.GetInt("skull_1", 0);
        _skull_2 = PlayerPrefs.GetInt("skull_2", 0);
        _rateUs = PlayerPrefs.GetInt("rateUs", 1);
        _ads = PlayerPrefs.GetInt("ads", 0);
        _phone = PlayerPrefs.GetInt("phone", 0);
        _fuel = PlayerPrefs.GetInt("fuel", 0);
    }

    /// <summary>
    /// Writes all ten keys rather than only the changed one, so every setter call costs a full
    /// write plus a disk flush.
    /// </summary>
    private void Save() {
        PlayerPrefs.SetInt("israte", _isRate);
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("gold", _gold);
        PlayerPrefs.SetInt("money", _money);
        PlayerPrefs.SetInt("skull_1", _skull_1);
        PlayerPrefs.SetInt("skull_2", _skull_2);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("ads", _ads);
        PlayerPrefs.SetInt("phone", _phone);
        PlayerPrefs.SetInt("fuel", _fuel);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// DeleteAll removes every PlayerPrefs key, including keys this class does not manage; the Load
    /// afterwards keeps the cached fields from holding stale values.
    /// </summary>
    public void Reset() {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }

    /// <summary>
    /// A compound update such as Level += 1 reads the getter once and then saves once through the
    /// setter.
    /// </summary>
    public int Level {
        get {
            return _level;
        }

        set {
            _level = value;
            Save();
        }
    }

    public int Gold {
        get {
            return _gold;
        }

        set {
            _gold = value;
            Save();
        }
    }

    public int Fuel {
        get {
            return _fuel;
        }

        set {
            _fuel = value;
            Save();
        }
    }

    public int Money {
        get {
            return _money;
        }

        set {
            _money = value;
            Save();
        }
    }

    public int SkullChap1 {
        get {
            return _skull_1;
        }

        set {
            _skull_1 = value;
            Save();
        }
    }

    public int SkullChap2 {
        get {
            return _skull_2;
        }

        set {
            _skull_2 = value;
            Save();
        }
    }

    public int RateUs {
        get {
            return _rateUs;
        }

        set {
            _rateUs = value;
            Save();
        }
    }

    public int isRate {
        get {
            return _isRate;
        }

        set {
            _isRate = value;
            Save();
        }
    }

    public int RemoveAds {
        get {
            return _ads;
        }

        set {
            _ads = value;
            Save();
        }
    }

    public int Phone {
        get {
            return _phone;
        }

        set {
            _phone = value;
            Save();
        }
    }
}
