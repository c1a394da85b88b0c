/*
 * Drives the example's Game through its input lines and checks the scene, the Text and what was
 * logged. The constructor runs Load, and xUnit calls it for every test, so each test starts from a
 * fresh scene. Parallel runs are off because Engine and Input are static. The helpers count frames
 * because anything instantiated during a frame only starts on the next one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md through the example's scene and input lines, then the branches they rest on.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Game.Load();
    }

    /// <summary>
    /// Runs a frame a line and returns what was logged.
    /// </summary>
    private static string Run(params string[] lines)
    {
        StringWriter log = new StringWriter();
        // Console stays redirected after Run returns, so Debug.Log output from each frame ends up
        // in this writer until the next Run replaces it.
        Console.SetOut(log);
        foreach (string line in lines)
        {
            Game.Frame(line);
        }
        return log.ToString();
    }

    private static void Idle(int frames)
    {
        Run(Enumerable.Repeat("", frames).ToArray());
    }

    /// <summary>
    /// Prefabs stay out of the scene, so only enemy clones are counted, in scene order.
    /// </summary>
    private static Enemy[] Enemies()
    {
        return Engine.scene.Select(o => o.GetComponent<Enemy>()).Where(e => e != null).ToArray();
    }

    [Fact]
    public void GroundKeepsUpWithThePlayer()
    {
        Idle(22);
        Assert.NotNull(GameObject.Find("Ground"));
        Idle(1);
        Assert.Null(GameObject.Find("Ground"));
        Assert.Equal(8, GameObject.Find("Stage2(Clone)").transform.localPosition.x);
        Idle(40);
        Assert.Equal(16, GameObject.Find("Stage1(Clone)").transform.localPosition.x);
    }

    [Fact]
    public void RowOfEnemies()
    {
        // Two frames, so clones instantiated in the first frame have had their Start in the
        // second.
        Idle(2);
        Assert.Equal(new float[] { 1, 3, 5, 7 }, Enemies().Select(e => e.GetPosition().x));
        Assert.All(Enemies(), e => Assert.Equal(-2, e.GetPosition().y));
        Assert.All(Enemies(), e => Assert.Equal(3, e.HP));
        Assert.Same(GameObject.Find("EnemyManager").GetComponent<EnemyManager>(), EnemyManager.I);
    }

    [Fact]
    public void EnemyIsHit()
    {
        Idle(2);
        Assert.Contains("通ってます", Run("hit 1"));
        // "hit 1" is the second enemy in scene order, the one at x 3, so that is the one removed.
        Assert.Equal(new float[] { 1, 5, 7 }, Enemies().Select(e => e.GetPosition().x));
    }

    [Fact]
    public void DragDrawsAPath()
    {
        // The screen points map to world (0, 0), (1, 0) and (1, 1). The last, empty line releases
        // the button.
        Run("mouse 400 300", "mouse 460 300", "mouse 460 360", "");
        Transform[] lines = Engine.scene.Where(o => o.name == "Line(Clone)").Select(o => o.transform).ToArray();
        Assert.Equal(Color.clear, lines[0].GetComponent<SpriteRenderer>().color);
        // The first Line only marks the start point. The segment from (0, 0) to (1, 0) gives
        // midpoint (0.5, 0), length 1 as y scale and rotation -90. The segment from (1, 0) to (1,
        // 1) gives (1, 0.5), length 1 and rotation 0.
        Assert.Equal(new[] { (0f, 0f, 1f, 0f), (0.5f, 0f, 1f, -90f), (1f, 0.5f, 1f, 0f) },
            lines.Select(t => (t.localPosition.x, t.localPosition.y, t.localScale.y, t.eulerAngles.z)));
        float[,] points = { { 0, 0 }, { 1, 0 }, { 1, 1 } };
        for (int i = 1; i < lines.Length; i++)
        {
            // The segment's ends: its position plus and minus half its y scale along its rotated y axis.
            float turn = lines[i].eulerAngles.z * Mathf.PI / 180, half = lines[i].localScale.y / 2;
            // At -90 degrees with half 0.5, x is 0.5 and y is 0, so the ends come out as (0, 0)
            // and (1, 0).
            float x = -MathF.Sin(turn) * half, y = MathF.Cos(turn) * half;
            Assert.Equal(points[i - 1, 0], lines[i].localPosition.x - x, 0.0001);
            Assert.Equal(points[i - 1, 1], lines[i].localPosition.y - y, 0.0001);
            Assert.Equal(points[i, 0], lines[i].localPosition.x + x, 0.0001);
            Assert.Equal(points[i, 1], lines[i].localPosition.y + y, 0.0001);
        }
    }

    [Fact]
    public void TapMakesZyuuAtTheMouse()
    {
        Run("touch 400 300", "touch 410 300", "");
        // A 10-pixel drag is (410 - 400) / 60, about 0.1667 world units, and still counts as a
        // tap.
        Assert.Equal(10 / 60f, GameObject.Find("Zyuu(Clone)").transform.localPosition.x, 4);
        Assert.Equal("10=nagasa  touchLength=10タップです", GameObject.Find("Text").GetComponent<Text>().text);
    }

    [Fact]
    public void ZyuuGoesWhenItsAnimationEnds()
    {
        Run("touch 400 300", "");
        Assert.NotNull(GameObject.Find("Zyuu(Clone)"));
        // animend sends OnAnimationFinish to every scene object, not only the Zyuu.
        Run("animend");
        Assert.Null(GameObject.Find("Zyuu(Clone)"));
    }

    [Fact]
    public void SakuraGoesOnItsNinthFrame()
    {
        Idle(8);
        Assert.NotNull(GameObject.Find("Sakura"));
        Idle(1);
        Assert.Null(GameObject.Find("Sakura"));
    }

    [Fact]
    public void OtherTagLeavesTheEnemy()
    {
        Idle(2);
        // With tag Player instead of the default Attack, the hit message is not logged and all
        // four enemies stay.
        Assert.DoesNotContain("通ってます", Run("hit 1 Player"));
        Assert.Equal(4, Enemies().Length);
    }

    [Fact]
    public void DragOverTenPixelsIsASwipe()
    {
        // An 11-pixel drag, one past the 10 that still counted as a tap above, makes a swipe and
        // no Zyuu.
        Run("touch 400 300", "touch 411 300", "");
        Assert.Null(GameObject.Find("Zyuu(Clone)"));
        Assert.EndsWith("スワイプです", GameObject.Find("Text").GetComponent<Text>().text);
    }

    [Fact]
    public void ReleaseStartsThePathAfreshWithAClearPoint()
    {
        // The empty line releases the button, so the next press starts a fresh Line at x 1 beside
        // the first one at x 0, and both are clear.
        Assert.Contains("リセットしました", Run("mouse 400 300", "", "mouse 460 300"));
        Line[] lines = Engine.scene.Select(o => o.GetComponent<Line>()).Where(l => l != null).ToArray();
        Assert.Equal(new float[] { 0, 1 }, lines.Select(l => l.transform.localPosition.x));
        Assert.All(lines, l => Assert.Equal(Color.clear, l.GetComponent<SpriteRenderer>().color));
    }
}
