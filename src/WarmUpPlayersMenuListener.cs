/*
 * Plays the warm-up cinematic between the versus screen and the fight. Start picks and loads a
 * stage, then the Delay coroutine runs a timed sequence of camera shots and player 1's entrance,
 * and hands off to WarmupPlayer2 for the opponent's entrance. Each phase only sets flags and
 * targets (CamPostion, TunnelPosition, MovePoint, PlayerPosition), and FixedUpdate moves the
 * camera and walking player from those every physics step. StartGame ends the sequence: it
 * restores stage objects, switches the ad state, starts the fight or story screen, and destroys
 * this menu and the warm-up fighters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class WarmUpPlayersMenuListener : MonoBehaviour
{
    public GameObject player1;
    public GameObject Cam1;
    public GameObject Cam2;
    public GameObject TunnelPosition;
    public GameObject CamPostion;
    public GameObject MovePoint;
    public GameObject PlayerPosition;
    public GameObject player2;
    public Transform Player1Position;
    public Transform GroundPosition;
    public Transform Helicopter;
    public Transform Helicopter2;
    public Transform Player2Position;
    public Transform GroundPosition2;
    public Text player1Name;
    public Text player2Name;
    public GameObject playerStage;
    public GameObject BlackCylinder;
    public GameObject DisableObjects;
    public GameObject DisableObjects2;
    /// <summary>
    /// Assigned in Awake to the newest instance.
    /// </summary>
    public static WarmUpPlayersMenuListener Share;
    public Material[] Skyboxes;
    private Camera mainCamera;
    public GameObject StartTunnelPos;
    public GameObject EndTunnelPos;
    public GameObject LookAtTunnelPos1;
    public GameObject LookAtTunnelPos2;
    public GameObject movePoint1;
    public GameObject movePoint2;
    public GameObject movePoint3;
    public GameObject movePoint4;
    public GameObject movePoint5;
    public GameObject movePoint6;
    public GameObject movePoint7;
    public GameObject movePoint8;
    public GameObject PlayerFace1;
    public GameObject PlayerFace2;
    public GameObject PlayerWalk1;
    public GameObject PlayerWalk2;
    public GameObject PlayerWalkCameraPoint1;
    public GameObject PlayerWalkCameraPoint2;
    public GameObject PlayerWalkFace;
    public GameObject PlayerWalkFace1;
    public GameObject GroundPositionStand1;
    /// <summary>
    /// FixedUpdate reads only check1, Upercheck1 and Upercheck2, with check1 taking priority, then
    /// Upercheck1, then Upercheck2. The other check flags are only set and cleared by the
    /// coroutines.
    /// </summary>
    public bool check1;
    public bool check2;
    public bool check3;
    public bool check4;
    public bool check5;
    public bool check6;
    public bool check7;
    public bool Upercheck1;
    public bool Upercheck2;
    public int StageNumber;
    /// <summary>
    /// Base movement rate. Each branch of FixedUpdate multiplies it by its own factor.
    /// </summary>
    public float speed = 10f;
    void Awake()
    {
        Debug.Log("Awake warm up");
        Share = this;
        // Removes any object tagged Stage before a new stage prefab is loaded in Start.
        GameObject destroyObject = GameObject.FindGameObjectWithTag("Stage");
        if (destroyObject != null) Destroy(destroyObject);
    }
    void Start()
    {
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        Cam2.SetActive(false);
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);

        UFEBridgeScript.instance.HeaderMenu.SetActive(false);
        BackgroundMusicController.instance.GetComponent<AudioSource>().Stop();
        // Integer Random.Range excludes the upper bound, so this picks stage 4 or 5.
        StageNumber = UnityEngine.Random.Range(4, 6);

        // When getCurrentPlayer() returns 27, map levels 1 to 3 force stage 5 and level 4 forces
        // stage 4.
        if (GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
        {
            if (GameConstants.getCurrentPlayer() - 26 == 1)
            {

                StageNumber = 5;
            }

           

        }
        if (GameConstants.MapLevelNo == 4 && (GameConstants.getCurrentPlayer() - 26 == 1))
        {               
            StageNumber = 4;
        }
        playerStage = Instantiate(Resources.Load("Patch/Stage" + StageNumber)) as GameObject;
        // Only stage 4 has the tagged helper objects. The cylinder's first child stays hidden
        // during the cinematic and is re-enabled in StartGame.
        if (StageNumber == 4)
        {
            BlackCylinder = GameObject.FindGameObjectWithTag("BlackCylinder");
            BlackCylinder.transform.GetChild(0).gameObject.SetActive(false);
            DisableObjects = GameObject.FindGameObjectWithTag("DisableObjects");
            DisableObjects2 = GameObject.FindGameObjectWithTag("DisableObjects2");
        }
        // The coroutine runs up to its first yield inside this call, so both players are already
        // moved away before the crowd sound below starts.
        StartCoroutine(Delay());

        BackgroundMusicController.instance.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.CrowedSound;
        BackgroundMusicController.instance.play();
    }
    IEnumerator Delay()
    {
        // Both fighters are parked at y = −50, out of sight, until their entrance.
        player1.transform.position = new Vector3(0, -50f, 0);
        player2.transform.position = new Vector3(0, -50f, 0);

        // With the same level 1 to 3 and player 27 condition as in Start, the whole cinematic is
        // skipped. StageNumber is 5 in that case, so StartGame leaves the stage 4 objects alone.
        if (GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
        {
            if (GameConstants.getCurrentPlayer() - 26 == 1)
            {
                Invoke("StartGame", 0);
                yield break;
            }

        }
        // Tunnel shot, 4 s. While check1 is set, FixedUpdate pulls Cam1 toward EndTunnelPos.
        Cam1.transform.position = StartTunnelPos.transform.position;
        check1 = true;
        yield return new WaitForSeconds(4f);
        // Second shot, 4.5 s. Upercheck1 makes Cam1 look at LookAtTunnelPos2 while it drifts to
        // movePoint4.
        Cam1.transform.position = movePoint3.transform.position;
        check2 = true;
        check1 = false;
        Upercheck1 = true;
        CamPostion = Cam1;
        TunnelPosition = LookAtTunnelPos2;
        MovePoint = movePoint4;
        yield return new WaitForSeconds(4.5f);
        // Third shot, 6 s. Upercheck1 stays on from the previous shot, so only the targets change,
        // to LookAtTunnelPos1 and movePoint2.
        Cam1.transform.position = movePoint1.transform.position;
        check2 = false;
        check3 = true;
        CamPostion = Cam1;
        TunnelPosition = LookAtTunnelPos1;
        MovePoint = movePoint2;
        yield return new WaitForSeconds(6f);
        Cam1.SetActive(false);
        check3 = false;
        // Player 1's entrance begins. The fighter is scaled and placed at the walk start, and
        // player 2 is hidden until its own turn.
        player1.transform.localScale = Vector3.one * 5.2f;
        player1.transform.localPosition = new Vector3(0, 0, 0);
        player1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        player1.transform.position = PlayerWalk1.transform.position;

        player2.transform.localScale = Vector3.one * 5.2f;
        player2.transform.localRotation = Quaternion.Euler(0, 270, 0);
        player2.gameObject.SetActive(false);
        player1Name.text = GameConstants.getPlayerName();
        player1Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);
        Animator animator = player1.GetComponent<Animator>();
        // An Animator is added if the fighter has none, so that Play can be called.
        if (animator == null)
        {
            animator = player1.AddComponent<Animator>();
        }
        animator.Play("Entrance1");
        Cam2.SetActive(true);
        Cam2.transform.position = PlayerWalkCameraPoint1.transform.position;
        Cam2.transform.localRotation = Quaternion.Euler(-4.77f, 180, 0);
        // Upercheck1 is cleared so FixedUpdate falls through to the Upercheck2 branch, which moves
        // both the camera and the walking player.
        Upercheck1 = false;
        check6 = true;
        Upercheck2 = true;
        // The rig must contain a bone named mixamorig:Spine, or bone1 is null and the next line
        // throws. The face target is parented to it so the camera tracks the moving body.
        Transform bone1 = SearchHierarchyForBone(player1.transform, "mixamorig:Spine");
        PlayerWalkFace.transform.parent = bone1.transform;
        PlayerWalkFace.transform.localPosition = new Vector3(0, 0.15f, 0);
        CamPostion = Cam2;
        TunnelPosition = PlayerWalkFace;
        MovePoint = PlayerWalkCameraPoint2;
        PlayerPosition = player1;
        yield return new WaitForSeconds(6f);
        check6 = false;
        Upercheck2 = false;
        // After the 6 s walk, the fighter is snapped onto GroundPosition and turned to −160°. Cam2
        // then orbits toward movePoint6 for 14 s while Jump1 plays.
        player1.transform.parent = GroundPosition;
        player1.transform.localPosition = new Vector3(0, 0, 0);
        player1.transform.localRotation = Quaternion.Euler(0, -160, 0);
        Cam2.transform.position = movePoint5.transform.position;
        PlayerFace1.transform.parent = bone1;
        PlayerFace1.transform.localPosition = new Vector3(0, 0.1f, 0);
        check4 = true;
        Upercheck1 = true;
        CamPostion = Cam2;
        TunnelPosition = PlayerFace1;
        MovePoint = movePoint6;
        animator.Play("Jump1");
        // On stage 4, the first nine children of DisableObjects are hidden during this shot.
        // WarmupPlayer2 shows them again.
        if (StageNumber == 4)
        {
            for (int i = 0; i < 9; i++)
            {
                DisableObjects.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        yield return new WaitForSeconds(14f);

        // Player 1 is reparented to its standing spot before player 2's entrance begins.
        player1.transform.parent = GroundPositionStand1.transform;
        check4 = false;
        Upercheck1 = false;
        StartCoroutine(WarmupPlayer2());


    }

    /// <summary>
    /// Repeats player 1's sequence for the opponent: a 6 s walk, then a 14 s jump shot, after which
    /// StartGame is invoked.
    /// </summary>
    IEnumerator WarmupPlayer2()
    {
        if (StageNumber == 4)
        {
            for (int i = 0; i < 9; i++)
            {
                DisableObjects.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        // A zero-second wait still resumes on a later frame, so the stage 4 objects are re-enabled
        // one frame ahead of the changes below.
        yield return new WaitForSeconds(0);
        player2.gameObject.SetActive(true);
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.text = UFEBridgeScript.instance.enemyName;
        // Resets player 1 to the origin of GroundPositionStand1, its parent since the end of
        // Delay.
        player1.transform.localPosition = new Vector3(0, 0, 0);
        player1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        player2.transform.position = PlayerWalk1.transform.position;

        Animator animator = player2.GetComponent<Animator>();
        if (animator == null)
        {
            animator = player2.AddComponent<Animator>();
        }
        animator.Play("Entrance");
        Cam2.transform.position = PlayerWalkCameraPoint1.transform.position;
        Cam2.transform.localRotation = Quaternion.Euler(-4.77f, 180, 0);

        // Uses the same spine-bone precondition as in Delay. bone1 is reused below for
        // PlayerFace2.
        Transform bone1 = SearchHierarchyForBone(player2.transform, "mixamorig:Spine");
        PlayerWalkFace1.transform.parent = bone1.transform;
        PlayerWalkFace1.transform.localPosition = new Vector3(0, 0.15f, 0);
        check7 = true;
        Upercheck2 = true;
        player2.transform.localRotation = Quaternion.Euler(0, 0, 0);
        CamPostion = Cam2;
        TunnelPosition = PlayerWalkFace1;
        MovePoint = PlayerWalkCameraPoint2;
        PlayerPosition = player2;
        yield return new WaitForSeconds(6f);
        check7 = false;
        // Upercheck2 is cleared before Upercheck1 is set, so FixedUpdate switches from the walking
        // branch to the camera-only branch.
        Upercheck2 = false;
        Upercheck1 = true;
        player2.transform.parent = GroundPosition2;
        player2.transform.localPosition = new Vector3(0, 0, 0);
        player2.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Cam2.transform.position = movePoint7.transform.position;
        PlayerFace2.transform.parent = bone1;
        PlayerFace2.transform.localPosition = new Vector3(0, 0, 0);
        check5 = true;
        CamPostion = Cam2;
        TunnelPosition = PlayerFace2;
        MovePoint = movePoint8;
        animator.Play("Jump");
        if (StageNumber == 4)
        {
            for (int i = 0; i < 9; i++)
            {
                DisableObjects.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // StartGame fires 14 s later, after the jump shot.
        Invoke("StartGame", 14f);

    }
    void FixedUpdate()
    {
        if (check1)
        {
            float step = speed * Time.fixedDeltaTime;

            // With speed 10 and a 0.02 s fixed step, Cam1 moves 10·0.02·4 = 0.8 units per step.
            Cam1.transform.position = Vector3.MoveTowards(Cam1.transform.position, EndTunnelPos.transform.position, step * 4);

        }
        else if (Upercheck1)
        {
            CamPostion.transform.LookAt(TunnelPosition.transform);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this uses the same
            // per-step rate as the check1 branch before its factor.
            float step = speed * Time.deltaTime;
            CamPostion.transform.position = Vector3.MoveTowards(CamPostion.transform.position, MovePoint.transform.position, step * 1);

        }
        else if (Upercheck2)
        {

            CamPostion.transform.LookAt(TunnelPosition.transform);
            float step = speed * Time.deltaTime;
            CamPostion.transform.position = Vector3.MoveTowards(CamPostion.transform.position, MovePoint.transform.position, step * 2);
            // The walking fighter and the camera move at the same rate, and the fighter always
            // heads for PlayerWalk2.
            PlayerPosition.transform.position = Vector3.MoveTowards(PlayerPosition.transform.position, PlayerWalk2.transform.position, step * 2);

        }


    }
    public void StartGame()
    {
        // Clears the flags that may still be driving the camera, so FixedUpdate stops moving it.
        check5 = false;
        Upercheck1 = false;
        // On stage 4, the hidden cylinder child comes back and the decoration groups are hidden:
        // the first nine children of DisableObjects and the first three of DisableObjects2.
        if (StageNumber == 4)
        {
            BlackCylinder.transform.GetChild(0).gameObject.SetActive(true);
            for (int i = 0; i < 9; i++)
            {
                DisableObjects.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < 3; i++)
            {
                DisableObjects2.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The banner is hidden only when the ad setting is 1 and a UI-tagged object exists. The ad
        // state is switched to OnPlaying whenever that object exists.
        if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }
        GameObject uiGameObject = GameObject.FindGameObjectWithTag("UI");
        if (uiGameObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            uiGameObject.GetComponent<AdController>().ChangeState();
        }

        // Every mode except story selects the enemy and opens the fight menu through the bridge.
        // Story mode opens its own opening screen instead.
        if (UFE.gameMode != GameMode.StoryMode)
        {

            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();

        }
        else
        {
            UFE.StartStoryModeOpeningScreen();
        }

        // Resets the main camera's field of view and near clip plane before this menu and the
        // warm-up fighters are destroyed.
        mainCamera.fieldOfView = 30;
        mainCamera.nearClipPlane = 0.1f;
        Destroy(transform.root.gameObject);
        Destroy(player1);
        Destroy(player2);
    }
    /// <summary>
    /// Depth-first search that checks the node itself before its children. It returns the first
    /// transform whose name matches, or null if none does.
    /// </summary>
    Transform SearchHierarchyForBone(Transform current, String name)
    {
        if (current.name == name)
        {
            return current;
        }
        for (int i = 0; i < current.childCount; ++i)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
    /// <summary>
    /// Passes the clip from the button to the shared music controller.
    /// </summary>
    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }
}
