/*
 * Builds the game's one scene, which the host hands to the engine as its scene builder. Prefab
 * templates are made first, then the map, the player, the enemies and bird, the UI and the
 * managers. Small helpers (Obj, Body, Pose, Button, Label) create objects that join the running
 * scene as soon as they are made. Each script component gets the fields it reads, and Set reaches
 * private ones by reflection. Order matters: a script, pose or button must exist before anything
 * that reads it is wired. Bug, Effect and Baby hand their objects to Engine.Prefab, so those
 * objects stay out of the frame loop and serve only as templates for Instantiate.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built from the real scripts as the engine's scene file would be: every
/// object, name and tag that the scripts look for, with every field they read wired. Values a
/// designer would set are plain numbers.
/// </summary>
public static class Scene
{
    public static void Build(string sceneName)
    {
        //========Prefabs=========
        Transform boolPlayer = Effect("BoolPlayer"), boolEnemy = Effect("BoolEnemy");
        // Bug and BugKid come from the same helper and differ only in name; both carry the tag
        // "Bug".
        GameObject bug = Bug("Bug"), bugKid = Bug("BugKid"), baby = Baby();

        //========Map=========
        Obj("CenterMap", null);
        // Each map marker is a Body, so it has the collider a contact needs, and a tag that the
        // scripts look for.
        Body("HomeBaby", null, "Home").transform.position = new Vector3(-9f, 3f, 0f);
        Body("BorderLeft", null, "BorderLeft").transform.position = new Vector3(-11f, 0f, 0f);
        Body("BorderRight", null, "BorderRight").transform.position = new Vector3(11f, 0f, 0f);
        Body("Rose", null, "rose").transform.position = new Vector3(4f, -1f, 0f);
        GameObject audio = Obj("Audio", null);

        //========Player=========
        GameObject player = Body("Player", null, "Player");
        // The Rigidbody2D makes Player the body that contacts climb to: touching PlayerStand finds
        // no Rigidbody2D there, steps up to Player, and so also reaches PlayerMove, StandPlayer,
        // PlayerShootTrue and ColorMe.
        player.AddComponent<Rigidbody2D>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        // The one AudioSource is shared with StandPlayer below.
        move.audio = player.AddComponent<AudioSource>();
        move.TruePlayClip = Clip("TruePlay");
        move.MovePlayer = player.transform;
        move.GravityScale = 1f;
        move.BoolPlayer = boolPlayer;
        move.BoolEnemy = boolEnemy;
        // Only the stand pose carries a tag; the other five poses stay Untagged. Every pose has a
        // collider and a SpriteRenderer.
        move.StandPlayer = Pose("PlayerStand", player.transform, "PlayerStand");
        move.RunPlayer = Pose("PlayerRun", player.transform);
        move.JumpePlayer = Pose("PlayerJumpe", player.transform);
        move.ShootPlayer = Pose("PlayerShoot", player.transform);
        move.DownPlayer = Pose("PlayerDown", player.transform);
        move.NockPlayer = Pose("PlayerNock", player.transform);
        StandPlayer hand = player.AddComponent<StandPlayer>();
        hand.audio = move.audio;
        hand.AudioBug = Clip("AudioBug");
        hand.ChatBugOb = Obj("ChatBug", player.transform, "Untagged", false);
        player.AddComponent<PlayerShootTrue>();
        ColorMe colorMe = player.AddComponent<ColorMe>();
        colorMe.ColorRed = new Color(1f, 0f, 0f, 1f);
        colorMe.ColorYellow = new Color(1f, 1f, 0f, 1f);
        colorMe.ColorWhite = new Color(1f, 1f, 1f, 1f);
        // The renderers are read from poses made above, in the order stand, run, jump, shoot,
        // down, nock, so these lines must stay after the poses.
        colorMe.SpriteRenderer1 = move.StandPlayer.GetComponent<SpriteRenderer>();
        colorMe.SpriteRenderer2 = move.RunPlayer.GetComponent<SpriteRenderer>();
        colorMe.SpriteRenderer3 = move.JumpePlayer.GetComponent<SpriteRenderer>();
        colorMe.SpriteRenderer4 = move.ShootPlayer.GetComponent<SpriteRenderer>();
        colorMe.SpriteRenderer5 = move.DownPlayer.GetComponent<SpriteRenderer>();
        colorMe.SpriteRenderer6 = move.NockPlayer.GetComponent<SpriteRenderer>();
        Obj("Camera", null).AddComponent<CameraFollow>().PlayerGame = player.transform;

        //========Enemies and bird=========
        GameObject enemyOne = Enemy("EnemyOne"), enemyTwo = Enemy("EnemyTwo"), enemyThree = Enemy("EnemyThree");
        // Bird and its children have no Rigidbody2D, so a contact on BirdStand climbs all the way
        // to the root Bird before it reaches the Bird script.
        GameObject birdOb = Body("Bird", null);
        birdOb.transform.position = new Vector3(3f, 1.5f, 0f);
        birdOb.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        Bird bird = birdOb.AddComponent<Bird>();
        bird.ActiveBirdInt = 1f;
        bird.ActiveBirdOb = Obj("BirdBody", birdOb.transform);
        bird.BirdStand = Pose("BirdStand", bird.ActiveBirdOb.transform);
        // BirdEar starts inactive under an active BirdBody.
        bird.BirdEar = Pose("BirdEar", bird.ActiveBirdOb.transform, "Untagged", false);

        //========UI=========
        Transform ui = Obj("Canvas", null).transform;
        move.HealthImage = Obj("HealthImage", ui).AddComponent<Image>();
        move.LevelGameText = Label("LevelGameText", ui);
        move.TimeleftText = Label("TimeleftText", ui);
        move.ScoreText = Label("ScoreText", ui);
        move.AddLevelGameText = Label("AddLevelGameText", ui);
        // Each method group becomes an Action bound to this PlayerMove instance at the time the
        // button is made.
        Button("LeftButton", ui, move.LeftButton);
        Button("RightButton", ui, move.RightButton);
        Button("JumpButton", ui, move.JumptButton);
        Button("DownButton", ui, move.DownButton);
        Button("ShootButton", ui, move.ShootButton);

        //========ManagerGame=========
        GameObject managerOb = Obj("ManagerGame", null);
        // All six manager scripts share the ManagerGame object.
        ManagerGame manager = managerOb.AddComponent<ManagerGame>();
        MenuAndButton menu = managerOb.AddComponent<MenuAndButton>();
        HightCode hightCode = managerOb.AddComponent<HightCode>();
        SpawnerGame spawner = managerOb.AddComponent<SpawnerGame>();
        GameAudio gameAudio = managerOb.AddComponent<GameAudio>();
        GoogleMobileAdsForMe ads = managerOb.AddComponent<GoogleMobileAdsForMe>();
        manager.EnemyOne = enemyOne;
        manager.EnemyTwo = enemyTwo;
        manager.EnemyThree = enemyThree;
        manager.Skin1 = Obj("Skin1", null);
        manager.Skin2 = Obj("Skin2", null);
        manager.Skin3 = Obj("Skin3", null);
        manager.PlayerColorImage = Obj("ColorSwatch", ui).AddComponent<Image>();
        Button("ColorButton", ui, manager.AddColorPlayerButton);
        spawner.PrifabGameBug = bug;
        spawner.PrifabGameBugKid = bugKid;
        spawner.PrifabGameBaby = baby;
        // The chained assignment gives HightCode and MenuAndButton the same PlayerMove.
        hightCode._PlayerMove = menu._PlayerMove = move;
        hightCode.highscoreText = Label("HighscoreText", ui);
        menu.SkinIntText = Label("SkinIntText", ui);
        Button("SkinButton", ui, menu.AddSkinButton);
        gameAudio.Audio = audio;
        // OnAudio and OffAudio are both children of the sound button and both start active.
        GameObject sound = Button("SoundButton", ui, gameAudio.ClickAudio);
        gameAudio.OnAudio = Obj("OnAudio", sound.transform).AddComponent<Image>();
        gameAudio.OffAudio = Obj("OffAudio", sound.transform).AddComponent<Image>();
        // CloceAdsButton holds the GameObject that Button returns; the click calls the
        // CloseAdsButton method.
        ads.CloceAdsButton = Button("CloseAdsButton", ui, ads.CloseAdsButton);
        Button("OpenAdsButton", ui, ads.OPenAdsButton);
        menu.pauseButton = Button("PauseButton", ui, menu.PauseButton);
        // The public pauseButton and the private PauseButtonOb end up holding the same object.
        Set(menu, "PauseButtonOb", menu.pauseButton);
        Button("LevelButton", ui, menu.LevelButton);
        menu.logoGame = Obj("Logo", ui, "Untagged", false);
        menu.LoadingPanel = Obj("LoadingPanel", ui, "Untagged", false);

        // Panels hold their buttons, so a hidden panel's buttons can't be clicked.
        GameObject pausePanel = Obj("PausePanel", ui, "Untagged", false);
        Set(menu, "pausePanel", pausePanel);
        // The private field gets the Button component, not the object that Button returns.
        Set(menu, "restartGameButton", Button("ResumeButton", pausePanel.transform, menu.ResumeGame).GetComponent<Button>());
        Button("RestartButton", pausePanel.transform, menu.RestartGame);
        Button("MenuButton", pausePanel.transform, menu.MenuButton);
        Button("HelpButton", pausePanel.transform, menu.HelpButton);
        Button("QuitButton", pausePanel.transform, menu.QuitButton);
        menu.LevelPanel = Obj("LevelPanel", ui, "Untagged", false);
        Button("LevelCloseButton", menu.LevelPanel.transform, menu.LevelButtonFalse);
        Action[] choices = { menu.nextLevel1, menu.nextLevel2, menu.nextLevel3, menu.nextLevel4, menu.nextLevel5, menu.nextLevel6,
            menu.nextLevel7, menu.nextLevel8, menu.nextLevel9, menu.nextLevel10, menu.nextLevel11, menu.nextLevel12 };
        // For i = 0 to 10 the fields are LV1 to LV11; for i = 11 the field is LVPlus, while that
        // button object is named LV12. All twelve buttons start inactive inside the inactive
        // LevelPanel.
        for (int i = 0; i < choices.Length; i++)
            Set(menu, i < 11 ? "LV" + (i + 1) : "LVPlus", Button("LV" + (i + 1), menu.LevelPanel.transform, choices[i], false));
        manager.WinPanel = Obj("WinPanel", ui, "Untagged", false);
        // NextLevelButton is a child of WinPanel, so it can be clicked only once the panel is
        // active.
        menu.NextLevel = Button("NextLevelButton", manager.WinPanel.transform, manager.NextLevelButton);
        manager.OverPanel = Obj("OverPanel", ui, "Untagged", false);
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.Objects. The parent setter keeps the
    /// world position (the origin for a new object), and callers set positions afterwards.
    /// </summary>
    static GameObject Obj(string name, Transform parent, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    // An object that contacts can name.
    static GameObject Body(string name, Transform parent, string tag = "Untagged", bool active = true)
    {
        GameObject go = Obj(name, parent, tag, active);
        // Engine.Touch rejects a pair unless both sides have a Collider2D, so only objects made
        // here or through Pose can be touched.
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static GameObject Pose(string name, Transform parent, string tag = "Untagged", bool active = true)
    {
        GameObject go = Body(name, parent, tag, active);
        // The SpriteRenderer is what ColorMe and BabyGame read from a pose.
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject Button(string name, Transform parent, Action click, bool active = true)
    {
        GameObject go = Obj(name, parent, "Untagged", active);
        // The click is bound once. The GameObject is returned, not the Button, so callers that
        // need the component fetch it themselves.
        go.AddComponent<Button>().onClick.AddListener(click);
        return go;
    }

    static Text Label(string name, Transform parent) => Obj(name, parent).AddComponent<Text>();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Wires a field the way the scene file would, private [SerializeField] ones too.
    static void Set(object target, string field, object value)
    {
        // GetField does not see private fields declared on base classes, so the field must be
        // declared on the script's own type. A misspelled name makes GetField return null and
        // SetValue throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    // The three enemies: body, poses, health bar, hit box, attack point and bug-eating part.
    static GameObject Enemy(string name)
    {
        // Called three times, this gives three separate enemies that stay in the scene. The
        // Rigidbody2D on the root lets contacts on the Hit, Point and Mouth children also reach
        // EnemyMove.
        GameObject enemy = Body(name, null);
        enemy.AddComponent<Rigidbody2D>();
        EnemyMove move = enemy.AddComponent<EnemyMove>();
        move.audio = enemy.AddComponent<AudioSource>();
        move.TrueShootClip = Clip("TrueShoot");
        move.EnemyPlayer = enemy.transform;
        move.EnemyPlayerOb = enemy;
        move.SpeddEnemy = 2f;
        move.HealthEnemyInt = 100f;
        move.GravityScale = 1f;
        move.StandEnemy = Pose(name + "Stand", enemy.transform, "EnemyStand");
        move.RunEnemy = Pose(name + "Run", enemy.transform, "EnemyRun");
        move.ShootEnemy = Pose(name + "Shoot", enemy.transform);
        move.HeathOb = Obj(name + "Health", enemy.transform);
        // The hit box and the mouth each point back to their own enemy's EnemyMove.
        Body(name + "Hit", enemy.transform).AddComponent<EnemyShootTrue>()._EnemyMove = move;
        Body(name + "Point", enemy.transform, "PointEnemy");
        Body(name + "Mouth", enemy.transform).AddComponent<StandEnemy>()._EnemyMove = move;
        return enemy;
    }

    static GameObject Bug(string name)
    {
        // The bug's own Rigidbody2D makes it the body its contacts stop at. Once Prefab removes
        // it, it gets no Start or Update, and only clones made by Instantiate join the scene.
        GameObject bug = Body(name, null, "Bug");
        bug.AddComponent<Rigidbody2D>();
        bug.AddComponent<Bug>();
        return Engine.Prefab(bug);
    }

    static Transform Effect(string name)
    {
        GameObject effect = Obj(name, null);
        effect.AddComponent<DestroyMe>().DestroyGameInt = 0.5f;
        // The prefab's Transform is returned because PlayerMove's BoolPlayer and BoolEnemy fields
        // hold Transforms.
        return Engine.Prefab(effect).transform;
    }

    static GameObject Baby()
    {
        GameObject babyOb = Body("Baby", null, "Baby");
        BabyGame baby = babyOb.AddComponent<BabyGame>();
        baby.Boxcollider = babyOb.GetComponent<BoxCollider2D>();
        // Body has already added the BoxCollider2D, so it comes before the polygon collider, and
        // Engine.Touch's GetComponent<Collider2D> hands the box to the other side.
        baby.Boxcollider.isTrigger = true;
        baby.PolyCollider2DBaby = babyOb.AddComponent<PolygonCollider2D>();
        baby.rb = babyOb.AddComponent<Rigidbody2D>();
        baby.audio = babyOb.AddComponent<AudioSource>();
        baby.MotherClip = Clip("Mother");
        baby.OkClip = Clip("Ok");
        baby.MoveBaby = babyOb.transform;
        baby.BabyGameOb = Obj("BabyBody", babyOb.transform);
        baby.StandBaby = Pose("StandBaby", babyOb.transform);
        baby.RunBaby = Pose("RunBaby", babyOb.transform);
        baby.StandMother = Pose("StandMother", babyOb.transform);
        baby.RunMother = Pose("RunMother", babyOb.transform);
        // The two renderers are taken from the stand poses of baby and mother.
        baby.RendererBaby = baby.StandBaby.GetComponent<SpriteRenderer>();
        baby.RendererMother = baby.StandMother.GetComponent<SpriteRenderer>();
        baby.HeathBabyOb = Obj("BabyHealth", babyOb.transform);
        baby.SpeedBabyInt = 1f;
        baby.BabyScaleInt = 0.5f;
        baby.HealthBabyInt = 100f;
        // Prefab removes the baby together with every child made above.
        return Engine.Prefab(babyOb);
    }
}
