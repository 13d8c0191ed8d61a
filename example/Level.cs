// Example, the host's part: builds one level as its scene would hold it, with the real scripts,
// every object they find by tag or hold in a field, wired as the inspector would.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level
{
    public modeManger modeManager;
    public Button play, edit;
    public RotatingOrDraging dragRotate;
    public Button drag, rotate, none, back, forward, delete, tab1, tab2, tab3, tab4;
    public DisplayHighlight dragHighlight, rotateHighlight;
    public BackgroundManger background;
    public Button day, night;
    public GameObject spawnPoint;
    public Button spawn;
    public Camera camera;
    public CameraScript cameraScript;

    public GameObject playerSpawn;
    public PlayerLogic player;
    public GameObject hitbox;
    public Button respawn;
    public SpeedPowerUp speedPowerUp;
    public StarPowerUp starPowerUp;
    public EnemyMovement enemy;
    public EnemyHealth enemyHealth;
    public FloatingEnemy floatingEnemy;
    public Win goal;
    public AudioManager_PrototypeHero sounds;

    public Level()
    {
        // Clear runs first: it marks every object of an earlier level destroyed and empties the
        // scene list, so tag lookups here find only what this constructor makes. Run after the
        // Make calls, it would destroy this level too.
        FrameLoop.Clear();

        // Edit mode: the mode manager, the drag/rotate manager with its tabs, the tool buttons.
        modeManager = Make("ModeManager", "ModeManger", Vector3.zero).AddComponent<modeManger>();
        // The method group becomes a UnityAction bound to this modeManager, so a later click calls
        // PlaymodeON on this instance. The button itself stays Untagged and is reached only
        // through the field.
        play = MakeButton("PlayButton", "Untagged", modeManager.PlaymodeON);
        edit = MakeButton("EditButton", "Untagged", modeManager.Playmodeoff);

        // Tag lookups compare the string exactly, so tags such as DragRotateManager must keep this
        // spelling as it stands.
        dragRotate = Make("DragRotateManager", "DragRotateManager", Vector3.zero).AddComponent<RotatingOrDraging>();
        // AddComponent has already run Awake and OnEnable on the manager, since its object is
        // active and in the scene. The tab objects set here and below are seen from Start on, but
        // not by those two calls.
        dragRotate.tab1 = Make("Tab1", "Untagged", Vector3.zero);
        dragRotate.tab2 = Make("Tab2", "Untagged", Vector3.zero);
        dragRotate.tab3 = Make("Tab3", "Untagged", Vector3.zero);
        dragRotate.tab4 = Make("Tab4", "Untagged", Vector3.zero);
        tab1 = MakeButton("Tab1Button", "Button", dragRotate.SwitchTab1);
        tab2 = MakeButton("Tab2Button", "Button", dragRotate.SwitchTab2);
        tab3 = MakeButton("Tab3Button", "Button", dragRotate.SwitchTab3);
        tab4 = MakeButton("Tab4Button", "Button", dragRotate.SwitchTab4);

        // No field holds the highlight manager, so its tag is the only way other code can reach
        // it.
        Make("HighlightManager", "HighlightManager", Vector3.zero).AddComponent<buttonhighlightmanager>();
        drag = MakeButton("DragButton", "PressButton", dragRotate.dragState);
        // Highlight adds its listener after the tool's own, so a click runs dragState first and
        // then selects this highlight.
        dragHighlight = Highlight(drag);
        rotate = MakeButton("RotateButton", "PressButton", dragRotate.rotateState);
        rotateHighlight = Highlight(rotate);
        none = MakeButton("NoneButton", "PressButton", dragRotate.bothoff);
        // The none button's highlight is built the same way but kept in no field.
        Highlight(none);
        // Back, forward and delete get no highlight, only the PressButton tag and their action.
        back = MakeButton("BackButton", "PressButton", dragRotate.sendback);
        forward = MakeButton("ForwardButton", "PressButton", dragRotate.sendforward);
        delete = MakeButton("DeleteButton", "PressButton", dragRotate.delete);

        background = Make("Background", "Untagged", Vector3.zero).AddComponent<BackgroundManger>();
        background.day = Make("Day", "Untagged", Vector3.zero);
        background.night = Make("Night", "Untagged", Vector3.zero);
        day = MakeButton("DayButton", "Button", background.today);
        night = MakeButton("NightButton", "Button", background.tonight);

        // A piece: a box to pick, a sprite to layer, and the two markers of its tool.
        GameObject piece = Make("Piece", "Untagged", Vector3.zero);
        // A solid 1 by 1 box, not a trigger, gives the piece something a point raycast can hit;
        // Program picks the spawned piece this way.
        Box(piece, 1f, 1f, false);
        piece.AddComponent<SpriteRenderer>();
        rotationscipt pieceScript = piece.AddComponent<rotationscipt>();
        pieceScript.dragcolor = Make("DragMarker", "Untagged", Vector3.zero, piece.transform);
        pieceScript.rotatecolor = Make("RotateMarker", "Untagged", Vector3.zero, piece.transform);
        spawnPoint = Make("SpawnPoint", "spawnpoint", new Vector3(-3f, 3f, 0f));
        // With a null action, MakeButton adds no listener; what the spawn click does comes from
        // the SpawnObjectOnclick added next.
        spawn = MakeButton("SpawnButton", "Button", null);
        // Prefab takes the piece and its two marker children out of the scene, so the template
        // gets no Start or Update and no tag lookup finds it. Its rotationscipt already had Awake
        // and OnEnable when it was added above.
        spawn.gameObject.AddComponent<SpawnObjectOnclick>().Spawiningobject = Prefab(piece);

        // With the camera at z -10, a world point at z 0 lies 10 in front of it, which
        // WorldToScreenPoint returns as the screen z.
        camera = Make("MainCamera", "MainCamera", new Vector3(0f, 0f, -10f)).AddComponent<Camera>();
        cameraScript = camera.gameObject.AddComponent<CameraScript>();
        cameraScript.cam = camera;

        // Play: the ground, the hazards and pick-ups, the enemies and the goal.
        GameObject ground = Make("Ground", "Untagged", new Vector3(0f, -0.5f, 0f));
        ground.layer = LayerMask.NameToLayer("Ground");
        // At 80 wide and 1 high around y -0.5, the ground spans x -40 to 40, and its top is at y
        // 0, the height the player and enemy stand on.
        Box(ground, 80f, 1f, false);
        GameObject outOfBounds = Make("OutOfBounds", "Untagged", new Vector3(0f, -8f, 0f));
        outOfBounds.AddComponent<Outofbounds>();
        // A trigger 200 wide and 2 high around y -8, spanning y -9 to -7, below everything else in
        // the level.
        Box(outOfBounds, 200f, 2f, true);
        GameObject spikes = Make("Spikes", "Untagged", new Vector3(-4f, 0.5f, 0f));
        spikes.AddComponent<spikes>();
        // A solid 1 by 1 box around y 0.5, resting on the ground's top at y 0.
        Box(spikes, 1f, 1f, false);
        starPowerUp = Make("StarPowerUp", "Untagged", new Vector3(-2f, 1f, 0f)).AddComponent<StarPowerUp>();
        Box(starPowerUp.gameObject, 0.5f, 0.5f, true);
        speedPowerUp = Make("SpeedPowerUp", "Untagged", new Vector3(1.5f, 3f, 0f)).AddComponent<SpeedPowerUp>();
        // Both power-ups are 0.5 by 0.5 triggers; this one spans x 1.25 to 1.75 and y 2.75 to
        // 3.25, well above the ground.
        Box(speedPowerUp.gameObject, 0.5f, 0.5f, true);

        // Prefab runs before AddComponent here, so the template's ParticalEffect is never woken,
        // because AddComponent calls Awake and OnEnable only on an object in the scene. The
        // bullet, magic and shot templates below follow the same order.
        GameObject explosion = Prefab(Make("Explosion", "Explosion", Vector3.zero));
        explosion.AddComponent<ParticalEffect>();

        // The enemy's 1.8 high box around y 0.95 spans y 0.05 to 1.85, so it starts 0.05 above the
        // ground's top.
        GameObject enemyObject = Make("Enemy", "Enemy", new Vector3(10f, 0.95f, 0f));
        // The Rigidbody2D lets this box touch boxes without a body; two bodiless boxes never
        // exchange touch messages.
        enemyObject.AddComponent<Rigidbody2D>();
        Box(enemyObject, 1f, 1.8f, false);
        enemy = enemyObject.AddComponent<EnemyMovement>();
        enemy.animator = enemyObject.AddComponent<Animator>();
        enemy.RangedAttacker = true;
        GameObject bullet = Prefab(Make("Bullet", "Bullet", Vector3.zero));
        Box(bullet, 0.3f, 0.3f, true);
        bullet.AddComponent<Bullet>();
        enemy.projectilePrefab = bullet;
        enemyHealth = enemyObject.AddComponent<EnemyHealth>();
        // Health 30 matches the slider below, which MakeSlider starts full at 30 of 30.
        enemyHealth.Health = 30;
        enemyHealth.EnemySlider = MakeSlider("EnemyHealthBar", 30f, enemyObject.transform);
        GameObject enemyHitBox = Make("EnemyHitBox", "Untagged", enemyObject.transform.position, enemyObject.transform);
        // The hit box is a 1.2 by 2 trigger, a little larger than the enemy's own 1 by 1.8 box.
        Box(enemyHitBox, 1.2f, 2f, true);
        enemyHitBox.AddComponent<EnemyHitBox>();

        floatingEnemy = Make("FloatingEnemy", "Untagged", new Vector3(-12f, 4f, 0f)).AddComponent<FloatingEnemy>();
        floatingEnemy.gameObject.AddComponent<Animator>();
        // The shot spawn sits 0.5 below the floating enemy's centre at (-12, 4).
        floatingEnemy.projectileSpawnPoint = Make("ShotSpawn", "Untagged", new Vector3(-12f, 3.5f, 0f), floatingEnemy.transform).transform;
        floatingEnemy.projectilePrefab = Prefab(Make("Magic", "Magic", Vector3.zero));
        // A Rigidbody2D is no MonoBehaviour, so adding it to a template out of the scene wakes
        // nothing.
        floatingEnemy.projectilePrefab.AddComponent<Rigidbody2D>();

        // The goal finds the win screen in its Start, before the player's Start hides it.
        GameObject winscreen = Make("WinScreen", "Winscreen", Vector3.zero);
        // Step calls Start in the order objects joined the scene, so making the goal before the
        // player lets the goal's Start run first. Once the player's Start hides the win screen,
        // tag lookups skip it, since they find only active objects.
        goal = Make("Goal", "Untagged", new Vector3(16f, 1f, 0f)).AddComponent<Win>();
        // A 1 by 2 trigger around (16, 1), spanning x 15.5 to 16.5 and y 0 to 2.
        Box(goal.gameObject, 1f, 2f, true);

        // The player stands on the ground: its box ends 0.05 above it, its ground checks at its feet.
        playerSpawn = Make("PlayerSpawn", "PlayerSpawn", new Vector3(0f, 0.95f, 0f));
        GameObject playerObject = Make("Player", "Player", playerSpawn.transform.position);
        playerObject.transform.localScale = new Vector3(1.5f, 1.8f, 1f);
        playerObject.AddComponent<Rigidbody2D>();
        Box(playerObject, 1f, 1.8f, false);
        playerObject.AddComponent<Animator>();
        player = playerObject.AddComponent<PlayerLogic>();
        player.groundCheck1 = Make("GroundCheck1", "Untagged", new Vector3(-0.3f, 0.05f, 0f), playerObject.transform).transform;
        player.groundCheck2 = Make("GroundCheck2", "Untagged", new Vector3(0.3f, 0.05f, 0f), playerObject.transform).transform;
        // The hitbox sits 1.2 to the right of the player's centre, at the same height.
        hitbox = Make("Hitbox", "Untagged", new Vector3(1.2f, 0.95f, 0f), playerObject.transform);
        Box(hitbox, 1f, 1f, true);
        hitbox.AddComponent<Hitbox>().ExplosionParticle = explosion;
        // Hitbox was added while the object was active, so its Awake and OnEnable have already
        // run. Turning the object off now stops its Start and Update until it is activated again,
        // when OnEnable runs once more but Awake does not.
        hitbox.SetActive(false);
        // The health bar has no parent and starts full at 100 of 100; the player keeps its
        // GameObject, not the Slider.
        player.Healthbar = MakeSlider("HealthBar", 100f, null).gameObject;
        player.endscreenpupup = Make("EndScreen", "Untagged", Vector3.zero);
        respawn = MakeButton("RespawnButton", "Untagged", player.Respawn);
        // Parented to the end screen, the respawn button is active in the hierarchy only while the
        // end screen is.
        respawn.transform.SetParent(player.endscreenpupup.transform);
        player.Winscreen = winscreen;
        player.bulletSpeed = 8f;
        // Same order as the explosion: the template leaves the scene first, so the SpecialAttack
        // added below is not woken on it.
        GameObject shot = Prefab(Make("Shot", "Shot", Vector3.zero));
        shot.AddComponent<Rigidbody2D>();
        Box(shot, 0.5f, 0.5f, true);
        shot.AddComponent<SpecialAttack>().ExplosionParticle = explosion;
        player.ParticlePrefab = shot;

        // The sound list is a private serialized field: set the way the engine sets it.
        sounds = Make("AudioManager", "Untagged", Vector3.zero).AddComponent<AudioManager_PrototypeHero>();
        Sound[] list = { new Sound { m_name = "Jump", m_clip = new AudioClip() }, new Sound { m_name = "Hit", m_clip = new AudioClip() } };
        // The sound manager's Awake and OnEnable ran when it was added, before this list was set,
        // so only Start and later calls see it. GetField returns null when no field has this name,
        // so a renamed field would make SetValue throw here.
        typeof(AudioManager_PrototypeHero).GetField("m_sounds", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sounds, list);
    }

    /// <summary>
    /// A click as a player makes it: the mouse goes down and comes up, then the button's listeners
    /// run, and one more frame shows what they did.
    /// </summary>
    public void Click(Button button)
    {
        // Each mouse change gets its own frame, because Step clears the one-frame input at its
        // end. The press lands wherever MouseAt last put the mouse.
        Input.PressMouse(0);
        FrameLoop.Run(1);
        Input.ReleaseMouse(0);
        FrameLoop.Run(1);
        // The listeners run between frames, in the order MakeButton and Highlight added them.
        // Nothing checks that the mouse is over the button.
        button.onClick.Invoke();
        // This frame lets Update, and Start for any behaviour the listeners made, act on what they
        // changed.
        FrameLoop.Run(1);
    }

    /// <summary>
    /// Puts the mouse over a world point; the mouse has no depth.
    /// </summary>
    public void MouseAt(Vector3 world)
    {
        // With the camera at (0, 0, -10) and orthographic size 5, one pixel is 2 × 5 / 600 = 1/60
        // unit, so the world point (-1, 2, 0) gives screen (340, 420, 10).
        Vector3 screen = camera.WorldToScreenPoint(world);
        // The camera's position is read now: if it moves later, the same screen point maps to
        // another world point.
        Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
    }

    public static GameObject Make(string name, string tag, Vector3 position, Transform parent = null)
    {
        // The constructor puts the object in the scene at once, so components added to it later
        // wake on the spot.
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = position;
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        return go;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // A contact involving a trigger sends OnTriggerEnter2D to both sides and later
        // OnTriggerExit2D; two solid boxes get OnCollisionEnter2D instead.
        box.isTrigger = trigger;
        return box;
    }

    public static Slider MakeSlider(string name, float max, Transform parent)
    {
        Slider slider = Make(name, "Untagged", Vector3.zero, parent).AddComponent<Slider>();
        slider.maxValue = max;
        // The bar starts full, at max of max.
        slider.value = max;
        return slider;
    }

    private static Button MakeButton(string name, string tag, UnityAction onClick)
    {
        Button button = Make(name, tag, Vector3.zero).AddComponent<Button>();
        // A null action, as for the spawn button, leaves the button without a listener.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A tool button's highlight: a background image and four borders; the click selects it.
    /// </summary>
    private static DisplayHighlight Highlight(Button button)
    {
        DisplayHighlight highlight = button.gameObject.AddComponent<DisplayHighlight>();
        // thisbutton is the button's own object; the background and borders are its children, so
        // they are active in the hierarchy only while the button is.
        highlight.thisbutton = button.gameObject;
        highlight.background = Make("Background", "Untagged", Vector3.zero, button.transform);
        highlight.background.AddComponent<Image>();
        highlight.border1 = Make("Border1", "Untagged", Vector3.zero, button.transform);
        highlight.border2 = Make("Border2", "Untagged", Vector3.zero, button.transform);
        highlight.border3 = Make("Border3", "Untagged", Vector3.zero, button.transform);
        highlight.border4 = Make("Border4", "Untagged", Vector3.zero, button.transform);
        button.onClick.AddListener(highlight.Thisselected);
        return highlight;
    }

    private static GameObject Prefab(GameObject go)
    {
        // The object is not destroyed: it keeps its components and stays usable as a template, but
        // no frame runs its scripts and no tag lookup finds it.
        FrameLoop.TakeOut(go);
        return go;
    }
}
