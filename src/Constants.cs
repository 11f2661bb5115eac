/// <summary>
/// Shared constants for scene names, the ball tag, camera animation states, sound names and
/// scoring. Music names are a Light, Build or Drop prefix plus a track number from 1 to
/// TOTAL_BEATS, such as Build3. The scores set the views for post and crossbar hits, plus the
/// thresholds for the yellow and green score color and for winning.
/// </summary>
public class Constants
{
    public const string MENU_SCENE = "Menu";
    public const string GAME_SCENE = "Game";
    public const string BALL_TAG = "Ball";

    public const string EMPTY_ANIM = "Empty";
    public const string CAMERA_SHAKE_ANIM = "CameraShake";
    public const string SECOND_CAMERA_ANIM = "SecondCamera";
    public const string CROSSBAR_CAMERA_ANIM = "CrossbarCamera";

    public const string KICK_SOUND = "Kick";
    public const string POST_SOUND = "Post";
    public const string BOO_SOUND = "Boo";
    public const string CRICKET_SOUND = "Cricket";
    public const string FART_SOUND = "Fart";
    public const string CLAP_SOUND = "Clap";
    public const string SAD_SOUND = "Sad";
    public const string HAPPY_SOUND = "Happy";
    public const string LIGHT_SOUND = "Light";
    public const string BUILD_SOUND = "Build";
    public const string DROP_SOUND = "Drop";
    public const string MENU_SOUND = "Menu";

    public const int TOTAL_BEATS = 6;

    public const int POST_HIT_SCORE = 500000;
    public const int BAR_HIT_SCORE = 2000000;
    public const int MID_SCORE = 5000000;
    public const int HIGH_SCORE = 10000000;
}
