/*
 * Runs the level camera. It follows the player, shrinks a mask object named Sphere at level start,
 * then reveals the control, warning and foreground canvases. On the player's death it grows the
 * mask again. Start restores or resets saved items and enemies based on the saved "checkpoint"
 * int. LateUpdate counts up the player's deadTimer, and once it passes 0.4 it calls showIas, which
 * advances an ad counter, and then reloads the level and saves state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class smoothFollow : MonoBehaviour
{

    public Transform target;
    public float dampTime;
    Vector3 velocity = Vector3.zero;
    int index = 0;
    public bool following = true;
    float bestDistance;
    Transform player;
    Transform levelMask;
    bool switchDampTime = false;
    GameObject controls;
    GameObject warning;
    GameObject fg;
    string admobID;
    itemSaver saver;
    float currentLerpTime;
    movableplatformController platformController;

    void Awake()
    {
        player = GameObject.Find("character").transform;
        levelMask = GameObject.Find("Sphere").transform;
        platformController = (movableplatformController)FindObjectOfType(typeof(movableplatformController));

        // The mask starts at scale 30 and is shrunk in LateUpdate. The canvases stay hidden until
        // that finishes.
        levelMask.localScale = new Vector3(30, 30, 1);
        target = player;

        controls = GameObject.Find("CanvasControls");
        controls.GetComponent<Canvas>().enabled = false;
        warning = GameObject.Find("CanvasWarning");
        warning.GetComponent<Canvas>().enabled = false;
        fg = GameObject.Find("CanvasFg");
        fg.GetComponent<Canvas>().enabled = false;
        if (GameObject.Find("IAS") != null)
        {
            admobID = GameObject.Find("IAS").GetComponent<IAS>().admobID;
        }
        // Only scene names shorter than 15 characters get a label, and it drops the first 5
        // characters. For example, a 9-character name shows its last 4.
        if (Application.loadedLevelName.Length < 15)
        {
            if (GameObject.Find("levelName") != null)
            {
                GameObject.Find("levelName").GetComponent<Text>().text = Application.loadedLevelName.Substring(5, Application.loadedLevelName.Length - 5);
            }
        }
    }

    void Start()
    {
        saver = GameObject.Find("Main Camera").GetComponent<itemSaver>();
        if (saver != null)
        {
            // restart level
            if (PlayerPrefs.GetInt("checkpoint") > 0)
            {
                saver.loadItems();
                saver.loadEnemies();

                PlayerPrefs.SetInt("statsRestarts", (PlayerPrefs.GetInt("statsRestarts") + 1));

                transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
                Debug.Log("shadowViking: x = " + player.position.x + " y = " + player.position.y + " x = " + transform.position.z);
            }
            else if (PlayerPrefs.GetInt("checkpoint") == -1)
            {
                saver.loadItems();
                saver.loadEnemies();

                transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
            }
            else if (Application.loadedLevelName.Length < 15)
            {
                PlayerPrefs.SetInt("levelcrystals", 0);
                PlayerPrefs.SetInt("statsRestarts", 0);
                saver.resetItems();
                saver.resetEnemies();
            }
        }
        if (admobID != null)
        {
            AdMobAndroid.requestInterstital(admobID);
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        float lm = levelMask.localScale.x;
        if (player.GetComponent<charController>().deadTimer == 0)
        {
            // While the player is alive, the mask loses 25 units of scale per second, eased by a
            // Lerp weight of 50 × deltaTime (about 0.83 at 60 fps). Once the scale is at most 0.5,
            // it is zeroed and the canvases turn on. The check on the controls canvas makes that
            // step happen only once.
            if (lm > 0.5f)
            {
                lm -= Time.deltaTime * 25;
                levelMask.localScale = Vector3.Lerp(levelMask.localScale, new Vector3(lm, lm, 1), Time.deltaTime * 50);
            }
            else if (!controls.GetComponent<Canvas>().enabled)
            {
                if (lm != 0)
                {
                    lm = 0;
                    levelMask.localScale = Vector3.zero;
                    controls.GetComponent<Canvas>().enabled = true;
                    warning.GetComponent<Canvas>().enabled = true;
                    fg.GetComponent<Canvas>().enabled = true;
                }
            }
        }
        else
        {
            // zooming in for closing
            lm += Time.deltaTime * 250;
            // When the player dies, the mask grows by 250 units per second from its current size.
            levelMask.localScale = new Vector3(lm, lm, 1);
        }

        if (following == true)
        {
            if (target != null)
            {
                lerpLikeaPro(transform.position, new Vector3(target.position.x, target.position.y, -10));
            }
            else
            {
                target = player;
            }

            // deadTimer grows here each frame once it is above zero. When it passes 0.4, the level
            // reloads, so a death takes about 0.4 s to restart.
            if (player.GetComponent<charController>().deadTimer > 0.4f)
            {
                showIas();
                Application.LoadLevel(Application.loadedLevel);
                if (saver != null)
                {
                    saver.saveItems();
                    saver.saveEnemies();
                }
            }
            else if (player.GetComponent<charController>().deadTimer > 0)
            {
                player.GetComponent<charController>().deadTimer += Time.deltaTime;
            }

            // end part for camera, save all

        }
    }

    public void showIas()
    {

        // The counter rises on every call, even when ads are disabled. Call 3 shows an AdMob
        // interstitial if one is loaded. Call 6 tries an AdColony video; if none is available it
        // shows a Unity Ads ad and resets the count to 0. Call 9 shows a Unity Ads ad and resets.
        // Any count above 9 resets without showing an ad.
        PlayerPrefs.SetInt("ias", (PlayerPrefs.GetInt("ias") + 1));
        if (PlayerPrefs.GetInt("DisableAds") != 1)
        {
            if (PlayerPrefs.GetInt("ias") == 3)
            {
                // Admob
                if (AdMobAndroid.isInterstitalReady())
                {
                    AdMobAndroid.displayInterstital();
                }
            }
            else if (PlayerPrefs.GetInt("ias") == 6)
            {
                if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID"))
                {
                    Debug.Log("Play AdColony Video");
                    AdColony.ShowVideoAd("ADCOLONY_ZONE_ID");
                }
                else
                {
                    Advertisement.Show();
                    PlayerPrefs.SetInt("ias", 0);
                    Debug.Log("Video Not Available");
                }
            }
            else if (PlayerPrefs.GetInt("ias") == 9)
            {
                Advertisement.Show();
                PlayerPrefs.SetInt("ias", 0);
            }
            else if (PlayerPrefs.GetInt("ias") > 9)
            {
                PlayerPrefs.SetInt("ias", 0);
            }
        }

        // The controls and warning canvases are hidden, but the foreground canvas is left as it
        // is.
        controls.GetComponent<Canvas>().enabled = false;
        warning.GetComponent<Canvas>().enabled = false;
    }

    void lerpLikeaPro(Vector3 startPos, Vector3 endPos)
    {
        float distance = Vector3.Distance(startPos, endPos);
        // The weight grows with distance, so the camera catches up faster the farther behind it
        // is. At 60 fps a gap of 2 moves about 3% per frame, and any gap of 60 or more snaps at
        // once, because Lerp clamps the weight to 1.
        float cTime = distance * Time.deltaTime;
        transform.position = Vector3.Lerp(startPos, endPos, cTime);
    }
}
