// The prefabs that the unwritten scenes would hold, one recipe a path, each with only what its
// script looks up or binds and a Button for each handler a player taps.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Each recipe builds a fresh object tree. Fill gives the fields a script needs blank children, and
/// each tap target is a child holding a Button whose onClick calls the script's handler.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Register stores the recipe on the placeholder that Resources.Load gives for the path, so
    /// loading before or after registering yields the same object; Stage5 needs only a tagged root.
    /// </summary>
    public static void Register()
    {
        Resources.Register("Menus/SplashMenu", Splash);
        Resources.Register("Menus/MainMenu", MainMenu);
        Resources.Register("Menus/RateUsMenu", RateUs);
        Resources.Register("Menus/PauseMenu", Pause);
        Resources.Register("SubMenus/BreakTimeDialog", BreakTime);
        Resources.Register("Menus/StadiumSelectMenu", StadiumSelect);
        Resources.Register("Menus/VersusMenu", Versus);
        Resources.Register("SubMenus/WarmUpPlayersMenu", WarmUp);
        Resources.Register("SubMenus/AlertDialog", AlertDialog);
        Resources.Register("SubMenus/CoinsAlertDialog", CoinsAlert);
        Resources.Register("Patch/Stage4", Stage4);
        Resources.Register("Patch/Stage5", () => new GameObject("Stage5") { tag = "Stage" });
        Resources.Register("UFE/Battle", Battle);
        Resources.Register("Fighters/Model", Model);
    }

    static GameObject Splash()
    {
        GameObject root = new GameObject("SplashMenu");
        SplashScreenPlay splash = root.AddComponent<SplashScreenPlay>();
        // The ads panel is the first child of the UI object that Host.Start makes, so this recipe
        // depends on Start having run.
        splash.ads = GameObject.FindGameObjectWithTag("UI").transform.GetChild(0).gameObject;
        // Fill comes after ads is set, since it fills only fields that are still null.
        Fill(splash);
        Button(root, "ReloadButton", splash.ReloadScene);
        return root;
    }

    static GameObject MainMenu()
    {
        GameObject root = new GameObject("MainMenu");
        DailyRewardsScript rewards = Child(root, "DailyReward").AddComponent<DailyRewardsScript>();
        // The challenge button is bound and given an Image before Fill, so Fill keeps it instead
        // of making a blank object.
        rewards.dailyChallengeButton = Button(rewards.gameObject, "dailyChallengeButton", rewards.playDailyChallengeButton);
        rewards.dailyChallengeButton.AddComponent<Image>();
        Fill(rewards);
        Button(rewards.gameObject, "ClearRewardsButton", rewards.clearAllRewardsData);
        Add<Text>(root, "FPS").gameObject.AddComponent<FPSTest>();
        Fill(Child(root, "ModePanels").AddComponent<ModeSelection>());
        return root;
    }

    static GameObject RateUs()
    {
        GameObject root = new GameObject("RateUsMenu");
        RateUsMenuListener rate = root.AddComponent<RateUsMenuListener>();
        Button(root, "RateNowButton", rate.RateNowButtonClicked);
        Button(root, "LaterButton", rate.LaterButtonClicked);
        return root;
    }

    static GameObject Pause()
    {
        GameObject root = new GameObject("PauseMenu");
        PauseMenuListener pause = root.AddComponent<PauseMenuListener>();
        Fill(pause);
        // Fill must come first: it creates pauseBody, and the four buttons hang under it and so
        // share its active state.
        Button(pause.pauseBody, "ResumeButton", pause.ResumeButtonClicked);
        Button(pause.pauseBody, "EndMatchButton", pause.EndMatchButtonClicked);
        Button(pause.pauseBody, "RestartButton", pause.RestartButtonClicked);
        Button(pause.pauseBody, "MoreGamesButton", pause.MoreGamesButtonClicked);
        return root;
    }

    static GameObject BreakTime()
    {
        GameObject root = new GameObject("BreakTimeDialog");
        RemoveBreakTimeVideoDialogListener dialog = Child(root, "Dialog").AddComponent<RemoveBreakTimeVideoDialogListener>();
        Fill(dialog);
        // The buttons hang under the alertBoxBody that Fill made for the dialog.
        Button(dialog.alertBoxBody, "CloseButton", dialog.closeDialogButtonClicked);
        Button(dialog.alertBoxBody, "ConfirmPurchaseButton", dialog.confirmPurchaseButtonClicked);
        return root;
    }

    static GameObject StadiumSelect()
    {
        GameObject root = new GameObject("StadiumSelectMenu");
        Button(root, "FightButton", root.AddComponent<StadiumSelectMenu>().fightButtonClicked);
        return root;
    }

    static GameObject Versus()
    {
        GameObject root = new GameObject("VersusMenu");
        VersusMenuListener versus = root.AddComponent<VersusMenuListener>();
        Fill(versus);
        AudioClip click = new AudioClip("ButtonClick");
        // FightButton, SkipButton and PlayerBars come from Fill; the other buttons are made here.
        // Each button gets the click sound first and its action second, since onClick runs
        // listeners in the order they were added.
        foreach ((GameObject button, UnityAction action) in new (GameObject, UnityAction)[] {
            (versus.FightButton, versus.nextMatchButtonClicked), (versus.SkipButton, versus.OnSkipLostTutorial),
            (Child(root, "BackButton"), versus.backButtonClicked), (Child(root, "NextOpponentButton"), versus.changeEnemyIndexUp),
            (Child(root, "PreviousOpponentButton"), versus.changeEnemyIndexDown), (Child(root, "UpdateButton"), versus.UpdateBtn),
            (Child(versus.PlayerBars, "AddHealthButton"), versus.addHealth), (Child(versus.PlayerBars, "AddPowerButton"), versus.addPower) })
        {
            Tap(button, () => versus.ButtonSound(click));
            button.GetComponent<Button>().onClick.AddListener(action);
        }
        // The four bars that Fill put under the root move under PlayerBars, so their active state
        // follows it.
        foreach (Image bar in new[] { versus.ownhealth, versus.ownGauge, versus.enemyHealth, versus.enemyGauge })
            bar.transform.SetParent(versus.PlayerBars.transform);
        return root;
    }

    static GameObject WarmUp()
    {
        GameObject root = new GameObject("WarmUpPlayersMenu");
        WarmUpPlayersMenuListener warmUp = root.AddComponent<WarmUpPlayersMenuListener>();
        // The name texts and cameras are set before Fill so that Fill keeps them; the names passed
        // to Fill stay null, and several of them match tags that the Stage4 recipe makes.
        warmUp.player1Name = Add<Text>(Child(root, "Player1NamePanel"), "player1Name");
        warmUp.player2Name = Add<Text>(Child(root, "Player2NamePanel"), "player2Name");
        warmUp.Cam1 = Add<Camera>(root, "Cam1").gameObject;
        warmUp.Cam2 = Add<Camera>(root, "Cam2").gameObject;
        Fill(warmUp, "player1", "player2", "playerStage", "BlackCylinder", "DisableObjects", "DisableObjects2", "CamPostion", "TunnelPosition", "MovePoint", "PlayerPosition");
        // EndTunnelPos and PlayerWalk2 exist only after Fill, so they are placed after it: the
        // tunnel end at (0, 2, 40) and the second walk point at (0, 0, 10).
        warmUp.EndTunnelPos.transform.position = new Vector3(0, 2, 40);
        warmUp.PlayerWalk2.transform.position = new Vector3(0, 0, 10);
        return root;
    }

    static GameObject AlertDialog()
    {
        GameObject root = new GameObject("AlertDialog");
        AlertDialogManager dialog = root.AddComponent<AlertDialogManager>();
        // closeButton is bound before Fill so Fill keeps it; Start then shows or hides it by
        // enableCloseButton.
        dialog.closeButton = Button(root, "CloseButton", dialog.closeButtonClicked);
        Fill(dialog);
        Button(root, "ConfirmButton", dialog.confirmButtonClicked);
        return root;
    }

    static GameObject CoinsAlert()
    {
        GameObject root = new GameObject("CoinsAlertDialog");
        Fill(root.AddComponent<CoinsAlertDialog>());
        return root;
    }

    static GameObject Stage4()
    {
        // The Stage tag marks the stage; its children are tagged with names that WarmUp leaves out
        // of Fill.
        GameObject root = new GameObject("Stage4") { tag = "Stage" };
        Child(Tagged(root, "BlackCylinder"), "Cylinder");
        GameObject disable = Tagged(root, "DisableObjects"), disable2 = Tagged(root, "DisableObjects2");
        for (int i = 0; i < 9; i++) Child(disable, "Prop" + i);
        for (int i = 0; i < 3; i++) Child(disable2, "IntroProp" + i);
        return root;
    }

    // The fight that UFE starts: its GUI, the two fighters and the HUD, with the tutorial's arrows
    // and punch zones as buttons onto its step methods.
    static GameObject Battle()
    {
        GameObject root = new GameObject("Battle");
        DefaultBattleGUI gui = Child(root, "BattleGUI").AddComponent<DefaultBattleGUI>();
        gui.player1GUI.gaugeMeter = Add<Image>(gui.gameObject, "gaugeMeter");
        gui.player1GUI.gaugeMeter2 = Add<Image>(gui.gameObject, "gaugeMeter2");
        // player1GUI comes from DefaultBattleGUI's field initializer, so only its meters are set
        // here; both meters start empty.
        gui.player1GUI.gaugeMeter.fillAmount = gui.player1GUI.gaugeMeter2.fillAmount = 0;
        Child(root, "Player1").AddComponent<ControlsScript>();
        Child(root, "Player2").AddComponent<ControlsScript>();
        TutorialManagerNew tutorial = Child(root, "Tutorial").AddComponent<TutorialManagerNew>();
        // These are arrays of 2 and 6 empty slots; Fill would leave them alone anyway, since it
        // fills only AudioClip, GameObject, Transform and Component fields.
        tutorial.ComboButtons = new GameObject[2];
        tutorial.BasicButtons = new GameObject[6];
        tutorial.TutorialButtonText = Enumerable.Range(0, 8).Select(i => Add<Text>(tutorial.gameObject, "TutorialButtonText" + i)).ToArray();
        tutorial.ArrowSet = Child(tutorial.gameObject, "ArrowSet");
        // The arrows hang under ArrowSet; down taps DogdeRight and up taps Dogdeleft.
        tutorial.arrowRight = Button(tutorial.ArrowSet, "arrowRight", tutorial.MoveForward);
        tutorial.arrowLeft = Button(tutorial.ArrowSet, "arrowLeft", tutorial.MoveBackward);
        tutorial.arrowDown = Button(tutorial.ArrowSet, "arrowDown", tutorial.DogdeRight);
        tutorial.arrowUp = Button(tutorial.ArrowSet, "arrowUp", tutorial.Dogdeleft);
        // Fields named here stay null rather than blank; TouchZoneRight and TouchZoneRightParent
        // match tagged objects made below.
        Fill(tutorial, "Opponent", "Player", "TouchZoneRight", "TouchZoneRightParent", "CFButtons", "Fire", "Block");
        Child(Tagged(root, "TouchZoneRight"), "TouchZone");
        GameObject zones = Tagged(root, "TouchZoneRightParent");
        UnityAction[] punches = { tutorial.Punch, tutorial.Punch2, tutorial.Punch3, tutorial.Punch4, tutorial.Punch5 };
        // Zone i+1 taps punch i, so PunchZone1 calls Punch and PunchZone5 calls Punch5.
        for (int i = 0; i < punches.Length; i++) Button(zones, "PunchZone" + (i + 1), punches[i]);
        GameObject combo = Tagged(root, "ComboButton");
        Child(combo, "ComboButton");
        Child(combo, "ComboButton");
        Tagged(root, "FireComboButton");
        Child(Tagged(root, "BlockButton"), "BlockHint");
        Child(Tagged(root, "pauseButton"), "PauseIcon");
        return root;
    }

    // A fighter's model, with the spine bone the warm-up's cameras follow.
    static GameObject Model()
    {
        GameObject root = new GameObject("Model");
        Child(Child(root, "mixamorig:Hips"), "mixamorig:Spine");
        return root;
    }

    /// <summary>
    /// Every object a recipe makes below its root comes from here, so all of them hang under that
    /// root and a recipe returns one tree.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static T Add<T>(GameObject parent, string name) where T : Component, new()
    {
        return Child(parent, name).AddComponent<T>();
    }

    static GameObject Tagged(GameObject parent, string tag)
    {
        GameObject child = Child(parent, tag);
        child.tag = tag;
        return child;
    }

    static void Tap(GameObject target, UnityAction action)
    {
        target.AddComponent<Button>().onClick.AddListener(action);
    }

    static GameObject Button(GameObject parent, string name, UnityAction action)
    {
        GameObject button = Child(parent, name);
        Tap(button, action);
        return button;
    }

    // As the missing scene would: each unset public field gets a blank object named after it, but
    // those the script finds for itself.
    static void Fill(MonoBehaviour script, params string[] skip)
    {
        // Only public instance fields that are null and not skipped are filled; anything set
        // earlier survives, and other field types such as arrays, strings and numbers are left as
        // they are.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null && !skip.Contains(f.Name)))
        {
            Type type = field.FieldType;
            // The checks run in order. A Transform field gets a new child's own transform rather
            // than an added component, and any other component type is added to a new child named
            // after the field, e.g. a Text field named description yields a 'description' child
            // with a Text.
            if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip(field.Name));
            else if (type == typeof(GameObject)) field.SetValue(script, Child(script.gameObject, field.Name));
            else if (type == typeof(Transform)) field.SetValue(script, Child(script.gameObject, field.Name).transform);
            else if (typeof(Component).IsAssignableFrom(type))
                field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Child(script.gameObject, field.Name), null));
        }
    }
}
