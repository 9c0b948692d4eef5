/*
 * Drives the beetle game frame by frame through Engine and checks movement, combat, enemies, the
 * boss, the skill tree, pause, restart, cameras and the map against fixed numbers. Every test
 * starts from a newly built scene with the random generator seeded to 1, so spawn timing and enemy
 * prefixes repeat from run to run. Helpers find objects by name, hold keys for a number of frames,
 * place the player facing a target and click shop buttons by name. The frame counts used, such as
 * 55 to see the first enemy or 20 between attacks, follow the game's timing, so changing that
 * timing moves these tests.
 */
using System.IO;
using System.Linq;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays scene 0 as example/ builds it.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this seeding and scene build run before every
    /// test.
    /// </summary>
    public GameTests()
    {
        UnityEngine.Random.InitState(1);
        Scene0.Start();
    }

    static GameObject Find(string name)
    {
        // First throws when no live object has the name, which makes a missing object fail the
        // test at once.
        return Engine.Objects.First(o => o.name == name);
    }

    static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        Engine.Play(frames, keys);
    }

    // Sets the beetle just below target, facing it.
    static void Face(GameObject target)
    {
        Transform player = Find("Player").transform;
        // With rotation identity, up is +y, so the player points straight at a target 1.2 above
        // it.
        player.position = target.transform.position - new Vector3(0, 1.2f);
        player.rotation = Quaternion.identity;
    }

    // Waits for the spawner's first enemy.
    static GameObject FirstEnemy()
    {
        // The spawner test shows nothing after 45 frames and an enemy by 55.
        Play(55);
        return Find("Enemy");
    }

    // Pauses into the skill-tree menu with resources to spend.
    static SkillTree Shop(int resources)
    {
        Play(1);
        SkillTree tree = Get<SkillTree>("Player");
        // Resources are set after one played frame, then P opens the menu that holds the upgrade
        // buttons.
        tree.recursos = resources;
        Play(1, KeyCode.P);
        return tree;
    }

    static void Buy(params string[] names)
    {
        foreach (string name in names)
        {
            // A frame before each click lets the buttons refresh their interactable state for the
            // current resources.
            Play(1);
            Engine.Click(name);
        }
    }

    [Fact]
    public void MoveAtSpeedTimesTreeSpeedAndFaceTheWay()
    {
        Play(10, KeyCode.D);
        Transform player = Find("Player").transform;
        // Ten frames with D cover 0.6 along x; after currentspeed becomes 2 the same ten frames
        // cover 1.2, twice as far.
        Assert.Equal(0.6f, player.position.x, 3);
        Assert.Equal(1, player.up.x, 3);
        Get<SkillTree>("Player").currentspeed = 2;
        Play(10, KeyCode.W);
        Assert.Equal(1.2f, player.position.y, 3);
        Assert.Equal(1, player.up.y, 3);
    }

    [Fact]
    public void AttackTakesCurrentDamageOffTheEnemyAhead()
    {
        GameObject enemy = FirstEnemy();
        Face(enemy);
        Play(1, KeyCode.Mouse0);
        // The base damage is 40 (the gating test reads it before any purchase), so the enemy's HP
        // reads 60 after one hit.
        Assert.Equal(60, enemy.GetComponent<EnemyHP>().currentHP);
    }

    [Fact]
    public void AttackHurtsTheBossUntilItDiesAndPays()
    {
        GameObject boss = Find("Boss");
        // Twenty frames between attacks let the cooldown pass; a second click one frame later does
        // nothing.
        Play(20);
        Face(boss);
        Play(1, KeyCode.Mouse0);
        Assert.Equal(60, boss.GetComponent<BossHP>().currentHP);
        for (int i = 0; i < 2; i++)
        {
            Play(20);
            Face(boss);
            Play(1, KeyCode.Mouse0);
        }
        // Three hits of 40 go 100 to 60 to 20 to -20, and death pays 10000 once; a fourth hit pays
        // nothing more.
        Assert.Equal(-20, boss.GetComponent<BossHP>().currentHP);
        Assert.Equal(10000, Get<SkillTree>("Player").recursos);
        Assert.Equal("Death", boss.GetComponent<Animator>().state);
        Play(20);
        Face(boss);
        Play(1, KeyCode.Mouse0);
        Assert.Equal(10000, Get<SkillTree>("Player").recursos);
    }

    [Fact]
    public void ButtonBuysAnUpgrade()
    {
        SkillTree tree = Shop(3);
        Buy("Damage00");
        // Damage00 costs 3, so 3 resources leave 0, damage goes from 40 to 44 and the button is
        // hidden.
        Assert.Equal(44, tree.currentdamage);
        Assert.Equal(0, tree.recursos);
        Assert.False(Find("Damage00").activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAfterItsAnimationAndResumes()
    {
        Play(1, KeyCode.P);
        Assert.True(Find("PauseMenu").activeSelf);
        Assert.False(Find("PlayerMenu").activeSelf);
        // Time keeps running until the canvas animation reaches Shown, about ten frames later.
        Assert.Equal(1, Time.timeScale);
        Play(10);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Shown", Get<Animator>("Canvas").state);
        Play(1, KeyCode.P);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PauseMenu").activeSelf);
        Assert.True(Find("PlayerMenu").activeSelf);
    }

    [Fact]
    public void AnimationFollowsKeysAndPrefix()
    {
        Play(1);
        Animator animator = Get<Animator>("Player");
        // The controller name is the look prefix followed by _beetle.
        Assert.Equal("a_beetle", animator.runtimeAnimatorController.name);
        Play(2, KeyCode.W);
        Assert.Equal("Moving", animator.state);
        Play(1);
        Assert.Equal("Idle", animator.state);
        // With time stopped the attack click is ignored, so the state stays Idle.
        Time.timeScale = 0;
        Play(1, KeyCode.Mouse0);
        Assert.Equal("Idle", animator.state);
        Time.timeScale = 1;
        Play(1, KeyCode.Mouse0);
        Assert.Equal("Atack", animator.state);
        AnimS look = Get<AnimS>("Player");
        look.typePrefix = "s";
        look.loadAnimatorController();
        Assert.Equal("s_beetle", animator.runtimeAnimatorController.name);
    }

    [Fact]
    public void AttackWaitsForCooldownAndMissesWithNothingAhead()
    {
        GameObject enemy = FirstEnemy();
        EnemyHP health = enemy.GetComponent<EnemyHP>();
        Face(enemy);
        Play(1, KeyCode.Mouse0);
        Play(1, KeyCode.Mouse0);
        // The second click, one frame after the first, falls inside the cooldown and takes nothing
        // off.
        Assert.Equal(60, health.currentHP);
        Play(20);
        Face(enemy);
        // Turned 180 degrees the player faces away, so the ray finds nothing and the hit misses.
        Find("Player").transform.rotation = Quaternion.Euler(0, 0, 180);
        Play(1, KeyCode.Mouse0);
        Assert.Equal(60, health.currentHP);
    }

    [Fact]
    public void EnemyDiesPaysAndLeaves()
    {
        GameObject enemy = FirstEnemy();
        // At 40 HP a single 40-damage hit kills.
        enemy.GetComponent<EnemyHP>().currentHP = 40;
        Face(enemy);
        Play(1, KeyCode.Mouse0);
        Assert.Equal("Death", enemy.GetComponent<Animator>().state);
        // Pay and healing show at once, with at least 3 resources and 140 player HP, while the
        // body takes up to 30 frames to go.
        Assert.True(Get<SkillTree>("Player").recursos >= 3);
        Assert.True(Get<PlayerHP>("Player").currentHP >= 140);
        Play(30);
        Assert.Equal(3, Get<SkillTree>("Player").recursos);
        Assert.DoesNotContain(enemy, Engine.Objects);
    }

    [Fact]
    public void EnemyWandersChasesAndStandsStunned()
    {
        GameObject enemy = FirstEnemy();
        EnemyIA ia = enemy.GetComponent<EnemyIA>();
        // The wander target lies in a box from x 4 to 4 plus MaxX and y 0 to MaxY.
        Assert.InRange(ia.Mover.x, 4, 4 + ia.MaxX);
        Assert.InRange(ia.Mover.y, 0, ia.MaxY);
        float before = Vector3.Distance(enemy.transform.position, ia.Mover);
        Play(5);
        Assert.True(Vector3.Distance(enemy.transform.position, ia.Mover) < before);
        Transform player = Find("Player").transform;
        player.position = enemy.transform.position - new Vector3(0.8f, 0);
        Play(5);
        // Placed 0.8 to the left, the player is 0.7 from the enemy five frames later.
        Assert.Equal(-0.7f, player.position.x - enemy.transform.position.x, 3);
        Assert.Equal(-1, enemy.transform.up.y, 3);
        ia.Stun = true;
        Vector3 stunned = enemy.transform.position;
        Play(245);
        // The stun still holds after 245 frames and is gone within ten more.
        Assert.True(enemy.transform.position == stunned && ia.Stun);
        Play(10);
        Assert.False(ia.Stun);
    }

    [Fact]
    public void EnemyBitesEveryHalfSecondUnlessStunned()
    {
        // A limit of 1 keeps other enemies from biting and muddying the counts.
        Get<SpawnEnemy>("Spawner").limit = 1;
        GameObject enemy = FirstEnemy();
        PlayerHP health = Get<PlayerHP>("Player");
        Play(30);
        Find("Player").transform.position = enemy.transform.position;
        Play(2);
        // Max HP is 100 (the bar shows 0.7 after 30 damage), so each bite takes 10 and the next
        // one comes 30 frames later.
        Assert.Equal(90, health.currentHP);
        Play(30);
        Assert.Equal(80, health.currentHP);
        Find("Player").transform.position = new Vector3(-5, -5);
        Play(30);
        Assert.Equal(80, health.currentHP);
        enemy.GetComponent<EnemyIA>().Stun = true;
        Find("Player").transform.position = enemy.transform.position;
        Play(50);
        // A stunned enemy does not bite, even overlapping the player for 50 frames.
        Assert.Equal(80, health.currentHP);
    }

    [Fact]
    public void PlayerHealthBarAndDeath()
    {
        Play(1);
        PlayerHP health = Get<PlayerHP>("Player");
        health.TakeDamage(30);
        Play(1);
        // The bar size is current HP over max: 70 of 100 gives 0.7.
        Assert.Equal(0.7f, Get<Scrollbar>("HPBar").size, 3);
        Play(1, KeyCode.D);
        // Another 80 brings HP to -10, which stops the body and plays Death; further input leaves
        // the player in place.
        health.TakeDamage(80);
        Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.x);
        Assert.Equal("Death", Get<Animator>("Player").state);
        Vector3 where = Find("Player").transform.position;
        Play(5, KeyCode.D);
        Assert.True(Find("Player").transform.position == where);
        health.TakeDamage(10);
        Play(1);
        // A dead player stays in the scene rather than being destroyed.
        Assert.Contains(health.gameObject, Engine.Objects);
    }

    [Fact]
    public void SkillTreeSellsAllFifteenUpgrades()
    {
        // 81 equals three roots at 3, six upgrades at 5 and six at 7, the Damage prices seen in
        // the gating test.
        SkillTree tree = Shop(81);
        Buy("Damage00", "Defense00", "Speed00", "Damage11", "Damage12", "Defense11", "Defense12", "Speed11", "Speed12");
        Buy("Damage21", "Damage22", "Defense21", "Defense22", "Speed21", "Speed22");
        Assert.Equal(0, tree.recursos);
        Assert.Equal(78, tree.currentdamage, 3);
        Assert.Equal(42, tree.currentdefense, 3);
        Assert.Equal(2.1, tree.currentspeed, 3);
        Assert.True(tree.ramUnlocked && tree.jumpUnlocked && tree.stunUnlocked);
    }

    [Fact]
    public void SkillTreeGatesByPriceAndBranch()
    {
        SkillTree tree = Shop(7);
        Play(1);
        // Damage11 stays locked until Damage00 is bought, whatever the resources.
        Assert.False(Get<Button>("Damage11").interactable);
        tree.recursos = 2;
        Buy("Damage00");
        // With 2 resources the 3-cost Damage00 click buys nothing.
        Assert.Equal(40, tree.currentdamage);
        tree.recursos = 3;
        Buy("Damage00");
        Assert.Equal(44, tree.currentdamage);
        tree.recursos = 7;
        Play(1);
        Assert.True(Get<Button>("Damage11").interactable);
        Assert.False(Get<Button>("Damage21").interactable);
        tree.recursos = 4;
        Play(1);
        // Damage11 needs 5 (locked at 4) and Damage21 needs 7 (locked at 6), and each opens only
        // after its branch parent is bought.
        Assert.False(Get<Button>("Damage11").interactable);
        tree.recursos = 5;
        Buy("Damage11");
        tree.recursos = 7;
        Play(1);
        Assert.True(Get<Button>("Damage21").interactable);
        tree.recursos = 6;
        Play(1);
        Assert.False(Get<Button>("Damage21").interactable);
    }

    [Fact]
    public void RamOnceUnlockedDestroysTheEnemyAhead()
    {
        GameObject enemy = FirstEnemy();
        Face(enemy);
        Play(1, KeyCode.Q);
        // Without ramUnlocked, Q does nothing to the enemy ahead.
        Assert.Contains(enemy, Engine.Objects);
        Get<SkillTree>("Player").ramUnlocked = true;
        Face(enemy);
        Play(1, KeyCode.Q);
        Assert.DoesNotContain(enemy, Engine.Objects);
    }

    [Fact]
    public void JumpAndStunOnceUnlocked()
    {
        GameObject enemy = FirstEnemy();
        SkillTree tree = Get<SkillTree>("Player");
        Face(enemy);
        Transform player = Find("Player").transform;
        // T's position is where the jump should land; it is read again after the second Face so it
        // matches the new placement.
        Vector3 ahead = Find("T").transform.position;
        Play(1, KeyCode.Alpha1);
        Play(1, KeyCode.Alpha2);
        Assert.False(player.position == ahead || enemy.GetComponent<EnemyIA>().Stun);
        tree.stunUnlocked = true;
        tree.jumpUnlocked = true;
        Face(enemy);
        ahead = Find("T").transform.position;
        Play(1, KeyCode.Alpha2);
        Assert.True(enemy.GetComponent<EnemyIA>().Stun);
        Play(1, KeyCode.Alpha1);
        Assert.True(player.position == ahead);
    }

    [Fact]
    public void LookFollowsTheBranchMostSpentOn()
    {
        SkillTree tree = Shop(100);
        Animator animator = Get<Animator>("Player");
        // The look changes only after a move followed by two idle frames; Defense leads first,
        // then Damage with four buys, and Speed takes over only with five buys against Damage's
        // four, as a tie-break would not.
        Buy("Defense00", "Defense11");
        Play(1, KeyCode.W);
        Play(2);
        Assert.Equal("d_beetle", animator.runtimeAnimatorController.name);
        Buy("Damage00", "Damage11", "Damage12", "Damage21");
        Play(1, KeyCode.W);
        Play(2);
        Assert.Equal("a_beetle", animator.runtimeAnimatorController.name);
        Buy("Speed00", "Speed11");
        Play(1, KeyCode.W);
        Play(2);
        Assert.Equal("a_beetle", animator.runtimeAnimatorController.name);
        Play(1);
        Assert.Equal("a_beetle", animator.runtimeAnimatorController.name);
        Buy("Speed12", "Speed21", "Speed22");
        Play(1, KeyCode.W);
        Play(2);
        Assert.Equal("s_beetle", animator.runtimeAnimatorController.name);
    }

    [Fact]
    public void SpawnerBringsEnemiesUpToItsLimit()
    {
        Play(45);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Enemy");
        Play(10);
        GameObject enemy = Find("Enemy");
        // Spawned enemies sit under the Spawner, with a random look prefix.
        Assert.Equal(Find("Spawner").transform, enemy.transform.parent);
        Assert.Contains(enemy.GetComponent<AnimS>().typePrefix, new[] { "a", "d", "s" });
        Play(200);
        // After 255 frames the count stops at the limit of 3.
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "Enemy"));
    }

    [Fact]
    public void BossWandersAndShootsHomingBullets()
    {
        GameObject boss = Find("Boss");
        Play(20);
        Assert.NotEqual(8, boss.transform.position.x + boss.transform.position.y);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Bullet");
        // The boss only fires once the player stands near it at (1, 5).
        Find("Player").transform.position = new Vector3(1, 5);
        Play(1);
        Assert.Contains(Engine.Objects, o => o.name == "Bullet");
        Play(50);
        // After 50 frames the bullets have cut player HP from 100 to 67.
        Assert.Equal(67, Get<PlayerHP>("Player").currentHP);
        GameObject bullet = Find("Bullet");
        Find("Wall").transform.position = bullet.transform.position;
        Play(1);
        // A bullet overlapping the Wall is gone on the next frame.
        Assert.DoesNotContain(bullet, Engine.Objects);
    }

    [Fact]
    public void RestartBuildsTheSceneAfresh()
    {
        Play(10, KeyCode.D);
        GameObject player = Find("Player");
        Play(1, KeyCode.T);
        // T reloads the scene, so Player is a new object back at the origin.
        Assert.NotSame(player, Find("Player"));
        Assert.True(Find("Player").transform.position == new Vector3(0, 0));
        Play(10, KeyCode.P);
        Play(1, KeyCode.T);
        // Restarting while paused sets the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CamerasFollowSmoothly()
    {
        Play(20, KeyCode.D);
        float player = Find("Player").transform.position.x;
        Vector3 main = Find("Main Camera").transform.position;
        // The camera lags behind the player but has moved off 0, and it stays at z -10.
        Assert.InRange(main.x, 0.1f, player - 0.1f);
        Assert.Equal(-10, main.z);
        Find("Player").transform.position = new Vector3(20, 0);
        Play(200);
        Assert.Equal(20, Find("Main Camera").transform.position.x, 1);
        Assert.Equal(5, Find("Map Camera").transform.position.x, 3);
    }

    [Fact]
    public void MapTileWindowOpacityAndOneComponent()
    {
        Play(1);
        MeshRenderer water = Get<MeshRenderer>("Water");
        Assert.True(water.enabled);
        Play(25);
        // The Water renderer switches off and on every 25 frames.
        Assert.False(water.enabled);
        Play(25);
        Assert.True(water.enabled);
        var block = new MaterialPropertyBlock();
        Get<MeshRenderer>("Ground").GetPropertyBlock(block);
        Assert.Equal(0.8f, block.GetColor("_Color").a);
        GameObject ground = Find("Ground");
        // GetOrAddComponent returns the existing TileLayer and adds no second one.
        Assert.Same(ground.GetComponent<TileLayer>(), ground.GetOrAddComponent<TileLayer>());
        Assert.Single(ground.GetComponents<TileLayer>());
    }

    [Fact]
    public void LeftoverImportLogsEveryFrame()
    {
        var console = new StringWriter();
        // Standard error is swapped for a writer so the logged lines can be counted, then
        // restored.
        System.Console.SetError(console);
        Find("Map").AddComponent<ImportBehaviour>().Tiled2UnityXmlPath = "beetles.tiled2unity.xml";
        Play(2);
        System.Console.SetError(new StreamWriter(System.Console.OpenStandardError()) { AutoFlush = true });
        // Two frames give two error lines, one per frame, each naming the XML file and the Map
        // scene.
        Assert.Equal(2, console.ToString().Split('\n').Count(l => l.StartsWith("Error: ") && l.Contains("'beetles.tiled2unity.xml'") && l.EndsWith("scene Map")));
    }

    [Fact]
    public void LoggerBracketsTheMapImport()
    {
        var console = new StringWriter();
        System.Console.SetOut(console);
        Scene0.Start();
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        // Carriage returns are stripped so the check holds with either line ending.
        Assert.Equal("[Tiled2Unity]Begin: Importing map Map\n[Tiled2Unity]End: Importing map Map\n", console.ToString().Replace("\r", ""));
    }
}
