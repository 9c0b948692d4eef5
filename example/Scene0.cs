/*
 * Scene 0, built as the editor would hold it: the imported map, the player, the menus, the enemy
 * spawner, the boss and the two cameras, every script in its place and its fields wired.
 */
using System.Reflection;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene0
{
    // Registers scene 0 and loads it, as the game does when it starts.
    public static void Start()
    {
        // Time.timeScale is static and outlives a load, so it is reset first. Left at 0, the
        // rebuilt scene would get Update but no FixedUpdate, body movement or trigger messages.
        Time.timeScale = 1;
        // Build is registered rather than called here, so any later load of index 0 rebuilds the
        // scene from nothing.
        Engine.Scenes[0] = Build;
        // Load runs Build with Awake held back, then wakes every active object, so scripts find
        // the fields set in Build already wired when Awake runs.
        Engine.Load(0);
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates wherever the parent
    /// sits; z stays 0.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y);
        return made;
    }

    /// <summary>
    /// Resources.Load gives null when Resources/AnimationControllers/NAME.json is absent, and an
    /// Animator with no controller ignores every call, so that object never animates.
    /// </summary>
    static RuntimeAnimatorController Controller(string name)
    {
        return Resources.Load("AnimationControllers/" + name) as RuntimeAnimatorController;
    }

    public static void Build()
    {
        // The map, as Tiled2Unity imports it: a tile layer with an animated tile, and walls.
        using (new Logger("Importing map {0}", "Map"))
        {
            GameObject map = Make("Map", 0, 0);
            GameObject ground = Make("Ground", 0, 0, map.transform);
            ground.GetOrAddComponent<TileLayer>();
            ground.GetOrAddComponent<MeshRenderer>();
            ground.GetOrAddComponent<GPUInstancing>().Opacity = 0.8f;
            GameObject water = Make("Water", -3, -3, ground.transform);
            water.GetOrAddComponent<MeshRenderer>();
            TileAnimator tile = water.GetOrAddComponent<TileAnimator>();
            tile.StartTime = 0;
            tile.Duration = 0.5f;
            tile.TotalAnimationTime = 1;
            GameObject walls = Make("Walls", 0, 0, map.transform);
            walls.GetOrAddComponent<ObjectLayer>();
            // Each row is position x, y, then collider width and height: walls 1 by 22 at x = -10
            // and 10, and 20 by 1 at y = -10 and 11, around the player's start at the origin.
            float[][] rectangles = { new float[] { -10, 0, 1, 22 }, new float[] { 10, 0, 1, 22 }, new float[] { 0, -10, 20, 1 }, new float[] { 0, 11, 20, 1 } };
            foreach (float[] r in rectangles)
            {
                GameObject wall = Make("Wall", r[0], r[1], walls.transform);
                wall.tag = "Map";
                wall.GetOrAddComponent<RectangleObject>();
                wall.GetOrAddComponent<BoxCollider2D>().size = new Vector2(r[2], r[3]);
            }
        }

        GameObject player = Make("Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        AudioSource playerAudio = player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        player.AddComponent<AnimS>().typePrefix = "a";
        SkillTree tree = player.AddComponent<SkillTree>();
        player.AddComponent<PlayerMovement>().speed = 3;
        PlayerAttack attack = player.AddComponent<PlayerAttack>();
        attack.rango = 2;
        attack.target = "Enemy";
        attack.cooldown = 0.3f;
        PlayerRam ram = player.AddComponent<PlayerRam>();
        ram.rango = 2;
        ram.target = "Enemy";
        ram.cooldown = 1;
        ram.force = 5;
        PlayerHP health = player.AddComponent<PlayerHP>();
        health.playerAudio = playerAudio;
        player.AddComponent<PlayerHabilities>().T = Make("T", 0, 2, player.transform);

        GameObject canvas = Make("Canvas", 0, 0);
        canvas.AddComponent<Animator>().runtimeAnimatorController = Controller("pause");
        GameControls controls = canvas.AddComponent<GameControls>();
        controls.PlayerMenu = Make("PlayerMenu", 0, 0, canvas.transform);
        // The bar is a child of PlayerMenu, so it is active in the hierarchy only while PlayerMenu
        // is.
        health.HPBar = Make("HPBar", 0, 0, controls.PlayerMenu.transform).AddComponent<Scrollbar>();
        controls.PauseMenu = Make("PauseMenu", 0, 0, canvas.transform);
        // There are fifteen buttons, three branches by five ranks. For Speed and 21, the object
        // Speed21 goes into SkillTree's field Speed21, and its click calls tree.speedIncrease21,
        // which must be public, take no arguments and return void. A name with no matching member
        // gives null from GetField or GetMethod, and the build throws. Engine.Click finds each
        // button by this object name.
        foreach (string branch in new[] { "Damage", "Defense", "Speed" })
        {
            foreach (string rank in new[] { "00", "11", "12", "21", "22" })
            {
                GameObject button = Make(branch + rank, 0, 0, controls.PauseMenu.transform);
                typeof(SkillTree).GetField(branch + rank).SetValue(tree, button);
                MethodInfo purchase = typeof(SkillTree).GetMethod(branch.ToLower() + "Increase" + rank);
                button.AddComponent<Button>().onClick.AddListener((UnityAction)purchase.CreateDelegate(typeof(UnityAction), tree));
            }
        }

        // Engine.Prefab keeps the enemy out of the scene's objects, so its scripts get no Awake,
        // Start or Update; it only serves the spawner as a template.
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.tag = "Enemy";
        BoxCollider2D bite = enemy.AddComponent<BoxCollider2D>();
        bite.isTrigger = true;
        AudioSource enemyAudio = enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AnimS>();
        enemy.AddComponent<EnemyIA>();
        enemy.AddComponent<EnemyHP>().EnemyAudio = enemyAudio;
        enemy.AddComponent<EnemyAttack>();
        SpawnEnemy spawner = Make("Spawner", 4, 0).AddComponent<SpawnEnemy>();
        spawner.enemy = enemy;
        spawner.spawnTime = 1;
        spawner.limit = 3;

        GameObject bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        bullet.GetComponent<BoxCollider2D>().isTrigger = true;
        // V points outside the bullet template, so a copy made by Engine.Instantiate keeps
        // pointing at the scene's player.
        bullet.AddComponent<Bullet>().V = player;
        GameObject boss = Make("Boss", 0, 8);
        boss.tag = "Boss";
        boss.AddComponent<BoxCollider2D>();
        AudioSource bossAudio = boss.AddComponent<AudioSource>();
        boss.AddComponent<Animator>().runtimeAnimatorController = Controller("boss");
        BossIA ia = boss.AddComponent<BossIA>();
        ia.MaxX = 2;
        ia.MaxY = 1;
        ia.Rango = 4;
        ia.Vivo = true;
        ia.Ready = true;
        ia.player = player;
        // ShotSpawn sits at world y 7.5, half a unit below the boss at y 8.
        ia.shotSpawn = Make("ShotSpawn", 0, 7.5f, boss.transform);
        // BossIA holds the template's Rigidbody2D rather than its GameObject; Engine.Instantiate
        // called on a component returns the copy's matching component.
        ia.myBullet = bullet.AddComponent<Rigidbody2D>();
        BossHP bossHealth = boss.AddComponent<BossHP>();
        bossHealth.player = player;
        bossHealth.playerAudio = bossAudio;

        CameraFollow follow = Make("Main Camera", 0, 0).AddComponent<CameraFollow>();
        // Make leaves z at 0, so the camera's z of -10 is set afterwards, keeping it 10 units off
        // the scene's plane.
        follow.transform.position = new Vector3(0, 0, -10);
        follow.target = player.transform;
        Follow2 mapCamera = Make("Map Camera", 0, 0).AddComponent<Follow2>();
        mapCamera.follow = player;
        mapCamera.minCamPos = new Vector2(-5, -5);
        mapCamera.maxCamPos = new Vector2(5, 5);
        mapCamera.smoothTime = 0.3f;
    }
}
