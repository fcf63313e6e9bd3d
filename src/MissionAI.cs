/*
 * Places the player at a fixed spawn point chosen by the mission value set in the Inspector, and
 * for Mission3 also switches the skybox to the night material. Awake publishes the component
 * through the static instance field. Start then moves the player and logs the saved level read
 * through Preferences. MissionDone is called from elsewhere to report a finished mission.
 */
using UnityEngine;

public class MissionAI : MonoBehaviour
{
    public static MissionAI instance;
    public Mission mission;
    public GameObject Player;
    [Header("Only for Mission 3")]
    public Material nightMode;
    /// <summary>
    /// Awake runs before any Start, so scripts that read MissionAI.instance in their own Start find
    /// this object. A second MissionAI would overwrite the field.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // A mission value with no case here leaves the player where the scene placed it.
        switch (mission)
        {
            case Mission.Mission1:
                Player.transform.position = new Vector3(-114.1f, 1.2f, 9.75f);
                break;
            case Mission.Mission2:
                Player.transform.position = new Vector3(-17.7f, 1.0f, 3.46f);
                break;
            case Mission.Mission3:
                Player.transform.position = new Vector3(116.2f, 1.0f, -12.68f);
                // nightMode is only read for Mission3, so other missions keep the scene's skybox.
                RenderSettings.skybox = nightMode;
                break;
            case Mission.Mission4:
                Player.transform.position = new Vector3(265.3f, 1.0f, -1.25f);
                break;
            case Mission.Mission5:
                Player.transform.position = new Vector3(383.0f, 1.0f, -19.2f);
                break;
            case Mission.Mission6:
                Player.transform.position = new Vector3(520.0f, 1.0f, -6.27f);
                break;
            case Mission.Mission7:
                Player.transform.position = new Vector3(669.5f, 1.0f, -16.21f);
                break;
            case Mission.Mission8:
                Player.transform.position = new Vector3(808.1f, 1.0f, -0.50f);
                break;
            case Mission.Mission9:
                Player.transform.position = new Vector3(934.5f, 1.0f, -1.25f);
                break;
            case Mission.Mission10:
                Player.transform.position = new Vector3(1051.0f, 1.0f, -17.5f);
                break;
        }
        print("******* Level NO : " + Preferences.Instance.Level);
    }

    public void MissionDone()
    {
        // Only Mission1 and Mission2 log anything; any other mission returns without effect.
        switch (mission)
        {
            case Mission.Mission1:
                print("Mission 1 Done");
                break;
            case Mission.Mission2:
                print("Mission 2 Done");
                break;
        }
    }
}
