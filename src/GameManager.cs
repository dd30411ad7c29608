/// <summary>
/// State of the running session, shared by the screens: one instance, created on first access like
/// Preferences, and never saved, so every launch starts with IsGameStart false.
/// </summary>
public class GameManager {

    private static GameManager _instance;

    public int CurrentLevel;
    public int SessionStatus;
    public bool IsGameStart;

    private GameManager() {
    }

    public static GameManager Instance {
        get {
            if (_instance == null) {
                _instance = new GameManager();
            }

            return _instance;
        }
    }
}
