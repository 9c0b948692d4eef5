using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays scene 0 as example/ builds it.
public class GameTests
{
    public GameTests()
    {
        UnityEngine.Random.InitState(1);
        Scene0.Start();
    }

    static GameObject Find(string name)
    {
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
        player.position = target.transform.position - new Vector3(0, 1.2f);
        player.rotation = Quaternion.identity;
    }

    // Waits for the spawner's first enemy.
    static GameObject FirstEnemy()
    {
        Play(55);
        return Find("Enemy");
    }

    // Pauses into the skill-tree menu with resources to spend.
    static SkillTree Shop(int resources)
    {
        Play(1);
        SkillTree tree = Get<SkillTree>("Player");
        tree.recursos = resources;
        Play(1, KeyCode.P);
        return tree;
    }

    static void Buy(params string[] names)
    {
        foreach (string name in names)
        {
            Play(1);
            Engine.Click(name);
        }
    }

    [Fact]
    public void MoveAtSpeedTimesTreeSpeedAndFaceTheWay()
    {
        Play(10, KeyCode.D);
        Transform player = Find("Player").transform;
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
        Assert.Equal(60, enemy.GetComponent<EnemyHP>().currentHP);
    }

    [Fact]
    public void AttackHurtsTheBossUntilItDiesAndPays()
    {
        GameObject boss = Find("Boss");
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
        Assert.Equal(-20, boss.GetComponent<BossHP>().currentHP);
        Assert.Equal(10000, Get<SkillTree>("Player").recursos);
        Assert.Equal("Death", boss.GetComponent<Animator>().state);
    }

    [Fact]
    public void ButtonBuysAnUpgrade()
    {
        SkillTree tree = Shop(3);
        Buy("Damage00");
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
        Assert.Equal(1, Time.timeScale);
        Play(10);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Shown", Get<Animator>("Canvas").state);
        Play(1, KeyCode.P);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PauseMenu").activeSelf);
        Assert.True(Find("PlayerMenu").activeSelf);
    }
}
