/*
 * Scene scripts are exercised through the EngineTest harness. Attach or CreatePlaceholder puts a
 * script on a GameObject, EngineLoop.Frame and Frames advance time, PressKey queues input for the
 * next frame, and UICamera.Notify or SendMessage delivers UI events. Each test then checks the
 * accumulated Log text, component state and, in several tests, that EngineLoop.Exceptions stayed
 * empty. Order matters throughout: children, fields and materials are set up before the frame or
 * activation that lets a script's start-up code read them.
 */
using System;
using UnityEngine;
using Xunit;

// The first commit's Test* scene scripts, each on a GameObject of the stand-in engine.
public class TestScriptTests : EngineTest
{
    /// <summary>
    /// Frame step in seconds. The logging test expects it to appear in the log as the text of dt
    /// after one frame.
    /// </summary>
    const float dt = 0.1f;

    [Fact]
    public void LoggingScriptsLogWhatTheyAreWrittenTo()
    {
        Attach<TestRealTime>("realTime");
        Attach<TestTime>("time");
        Attach<TestRunPlatform>("platform");
        Attach<TestSystemAction>("action");
        EngineLoop.Frame(dt);
        // The very first logged line must report time 0, ahead of the line carrying dt. Trim
        // strips a trailing carriage return left by the split.
        Assert.Equal("Error: time1 = 0", Log.Split('\n')[0].Trim());
        Assert.Contains("Error: time1 = " + dt, Log);
        Assert.Contains("Error: AAAAAAAA  " + MyTimeUtil.GetLocalTime(1535522181000) + " BBBBB  ", Log);
        // Carriage returns are removed so the two-line expectations hold whichever line ending the
        // log uses.
        Assert.Contains("Error: 1538522181000\nError: 1538572181000", Log.Replace("\r", ""));
        Assert.Contains("Error: Android", Log);
        Assert.Contains("Error: A\nError: B", Log.Replace("\r", ""));
    }

    [Fact]
    public void TestActionSeesUnityNullRule()
    {
        // The dictionary is static and outlives the test instance, so it is emptied before the
        // script fills key 1.
        TestAction.dict.Clear();
        TestAction script = Attach<TestAction>("action");
        EngineLoop.Frame(dt);
        // While the script is alive, the callback under key 1 must log the position of 10 and its
        // own marker.
        TestAction.dict[1]();
        Assert.Contains("position = 10", Log);
        Assert.Contains("4444444444", Log);
        // Destroy only takes effect when the next frame runs, which is why OnDestroy is checked
        // after that frame.
        UnityEngine.Object.Destroy(script.gameObject);
        EngineLoop.Frame(dt);
        Assert.Contains("OnDestroy", Log);
        Assert.Contains("2222222222", Log);
        // The same delegate runs again after its owner was destroyed. It must log the
        // destroyed-object marker and never the other one.
        TestAction.dict[1]();
        Assert.Contains("3333333333", Log);
        Assert.DoesNotContain("5555555", Log);
    }

    [Fact]
    public void KeyScriptsActOnTheirKeys()
    {
        TestTransform counter = Attach<TestTransform>("counter");
        new GameObject("a").transform.SetParent(counter.transform, false);
        new GameObject("b").transform.SetParent(counter.transform, false);

        TestParticle1 particles = Attach<TestParticle1>("particles");
        new GameObject("p1").AddComponent<ParticleSystem>().transform.SetParent(particles.transform, false);
        new GameObject("p2").AddComponent<ParticleSystem>().transform.SetParent(particles.transform, false);

        TestTweenSwitch mover = Attach<TestTweenSwitch>("mover");
        EngineLoop.Frame(dt);
        // After one frame and before any key, the mover sits at x = -100.
        Assert.Equal(-100f, mover.transform.localPosition.x);

        // All three keys are queued before a single frame, so each script sees its key during that
        // same frame.
        EngineLoop.PressKey(KeyCode.Q);
        EngineLoop.PressKey(KeyCode.W);
        EngineLoop.PressKey(KeyCode.A);
        EngineLoop.Frame(dt);
        Assert.Contains("Error: 2", Log);
        Assert.Contains("parSys[i].isPlaying=True", Log);
        // Ten frames of 0.1 s give the mover one second to reach x = 100, compared to three
        // decimals.
        EngineLoop.Frames(10, dt);
        Assert.Equal(100f, mover.transform.localPosition.x, 3);

        // E and S reverse the earlier keys. Another second brings the mover back to -100, and the
        // first particle system stops playing.
        EngineLoop.PressKey(KeyCode.E);
        EngineLoop.PressKey(KeyCode.S);
        EngineLoop.Frames(10, dt);
        Assert.Contains("Stop QQQQQQQQQQQQQQQQQQQQQQQQQ", Log);
        Assert.False(particles.GetComponentsInChildren<ParticleSystem>()[0].isPlaying);
        Assert.Equal(-100f, mover.transform.localPosition.x, 3);
    }

    [Fact]
    public void HierarchyScriptsFindTheirChildren()
    {
        TestTFFind finder = EngineLoop.CreatePlaceholder("club").AddComponent<TestTFFind>();
        new GameObject("brassie_mount_Point60").transform.SetParent(finder.transform, false);
        EngineLoop.Frame(dt);
        Assert.Contains("name = brassie_mount_Point60", Log);

        // The hand sits two levels deep (body, hips, hand), so the lookup has to search below
        // direct children.
        GameObject body = new GameObject("body");
        GameObject hips = new GameObject("hips");
        hips.transform.SetParent(body.transform, false);
        GameObject hand = new GameObject("hand");
        hand.transform.SetParent(hips.transform, false);
        GameObject avatar = new GameObject("avatar");
        SkinnedMeshRenderer skin = new GameObject("skin").AddComponent<SkinnedMeshRenderer>();
        skin.transform.SetParent(avatar.transform, false);
        // The bones start as separate, unparented transforms that only share names with the
        // body's. UpdateBones must swap each for the body's transform of that name, keeping the
        // array order.
        skin.bones = new[] { new GameObject("hand").transform, new GameObject("hips").transform };
        avatar.AddComponent<TestUpdateAvatar>().UpdateBones(body);
        Assert.Same(hand.transform, skin.bones[0]);
        Assert.Same(hips.transform, skin.bones[1]);
    }

    [Fact]
    public void TweenScriptsMoveAndFeedMaterials()
    {
        TestRankUpgradeAnim rank = Attach<TestRankUpgradeAnim>("rank");
        rank.targetLp = new Vector3(0, 50, 0);
        TestTextureRectHole hole = EngineLoop.CreatePlaceholder("hole").AddComponent<TestTextureRectHole>();
        UITexture tex = hole.GetComponent<UITexture>();
        // The texture needs a material with this shader before any frame runs. The checks read the
        // values back from the draw call's dynamic material.
        tex.material = new Material(Shader.Find("Unlit/Hole"));

        // Anim is invoked 2 s after Start; its first move and the growing scale take 0.4 s.
        EngineLoop.Frames(21, 0.125f);
        // 21 frames of 0.125 s make 2.625 s, which is 0.625 s into the animation. The position is
        // checked at 45 while the scale must still be a little above 1.
        Assert.Equal(45f, rank.selfTf.localPosition.y, 3);
        Assert.InRange(rank.selfTf.localScale.x, 1.01f, 1.09f);
        // Twenty more frames bring the total to 5.125 s. By then the position has reached
        // targetLp's y of 50 and the scale is back to 1.
        EngineLoop.Frames(20, 0.125f);
        Assert.Equal(50f, rank.selfTf.localPosition.y, 3);
        Assert.Equal(1f, rank.selfTf.localScale.x, 3);
        Assert.Equal(240f, tex.drawCall.dynamicMaterial.GetFloat("_PosX"));
        Assert.Equal(400f, tex.drawCall.dynamicMaterial.GetFloat("_PosY"));
        Assert.Equal(100f, tex.drawCall.dynamicMaterial.GetFloat("_Width"));
    }

    [Fact]
    public void DeviceScriptsReadTheirComponents()
    {
        TestAddForce force = Attach<TestAddForce>("force");
        TestWaiKuang frame = Attach<TestWaiKuang>("frame");
        // The position is set before the frame, so the check after it shows the script reset tf3
        // to zero.
        frame.tf3.position = new Vector3(1, 2, 3);
        TestAnim anim = Attach<TestAnim>("anim");
        anim.animator.gameObject.SetActive(false);
        TestStringAudio audio = EngineLoop.CreatePlaceholder("audio").AddComponent<TestStringAudio>();
        audio.GetComponent<AudioSource>().clip = new AudioClip();
        EngineLoop.Frame(dt);
        Assert.Equal(Vector3.zero, frame.tf3.position);

        // The velocity set here is what the click logs, in Vector3's one-decimal format.
        force.rb.velocity = new Vector3(0, 0, 2);
        UICamera.Notify(force.addForceGo, "OnClick", null);
        // DontRequireReceiver keeps SendMessage from reporting an error if no component handles
        // OnDrag.
        audio.gameObject.SendMessage("OnDrag", null, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Frame(dt);
        Assert.Contains("Error: (0.0, 0.0, 2.0)", Log);
        Assert.Contains("Error: 3", Log);
        Assert.False(audio.GetComponent<AudioSource>().isPlaying);

        GameObject animGo = new GameObject("anim2");
        // The object is inactive while the script is added. Its enable-time code therefore waits
        // until SetActive(true), after animator has been assigned and switched off, and activation
        // must switch the animator back on.
        animGo.SetActive(false);
        anim = animGo.AddComponent<TestAnim>();
        anim.animator = new GameObject("body").AddComponent<Animator>();
        anim.animator.gameObject.SetActive(false);
        animGo.SetActive(true);
        Assert.True(anim.animator.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }
}

public class UiTestScriptTests : EngineTest
{
    [Fact]
    public void TestPanelMovesItsItemsIntoTheGridAndBack()
    {
        GameObject prefab = EngineLoop.CreatePlaceholder("item");
        GameObject panelGo = EngineLoop.CreatePlaceholder("panel");
        // The panel is added while inactive so prefab is set before its start-up code runs. One
        // frame later, 100 children hang under invisiblePanelGo.
        panelGo.SetActive(false);
        TestPanel panel = panelGo.AddComponent<TestPanel>();
        panel.prefab = prefab;
        panelGo.SetActive(true);
        EngineLoop.Frame(0.1f);
        Assert.Equal(100, panel.invisiblePanelGo.transform.childCount);

        // The first click moves all 100 children into the grid and shows it. Different positions
        // for the first two show the grid laid them out.
        UICamera.Notify(panel.btnGo, "OnClick", null);
        Assert.Equal(100, panel.uiGrid.transform.childCount);
        Assert.True(panel.uiGrid.gameObject.activeSelf);
        Assert.NotEqual(panel.uiGrid.transform.GetChild(0).localPosition, panel.uiGrid.transform.GetChild(1).localPosition);

        // A second click reverses this: the grid is emptied and hidden, and all 100 children are
        // back under invisiblePanelGo.
        UICamera.Notify(panel.btnGo, "OnClick", null);
        Assert.Equal(0, panel.uiGrid.transform.childCount);
        Assert.False(panel.uiGrid.gameObject.activeSelf);
        Assert.Equal(100, panel.invisiblePanelGo.transform.childCount);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TestUICenterNamesItsRowsAndCentresTheClickedOne()
    {
        GameObject go = EngineLoop.CreatePlaceholder("center");
        // The object stays inactive while three rows carrying AchievementItemSc are parented under
        // wrapEx, so the script finds them when switched on.
        go.SetActive(false);
        TestUICenter center = go.AddComponent<TestUICenter>();
        for (int i = 0; i < 3; i++)
        {
            GameObject row = EngineLoop.CreatePlaceholder("row" + i);
            row.AddComponent<AchievementItemSc>();
            row.transform.SetParent(center.wrapEx.transform, false);
        }
        go.SetActive(true);
        EngineLoop.Frame(0.1f);
        Assert.Contains("Error: ", Log);
        // Clicking the second row must log CenterOn followed by that row's title text.
        UICamera.Notify(center.wrapEx.transform.GetChild(1).gameObject, "OnClick", null);
        Assert.Contains("CenterOn " + center.wrapEx.transform.GetChild(1).GetComponent<AchievementItemSc>().titleLabel.text, Log);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TestTransformCollideAndTestParticleUseTheirTargets()
    {
        GameObject collideGo = EngineLoop.CreatePlaceholder("collide");
        collideGo.SetActive(false);
        TestTransformCollide collide = collideGo.AddComponent<TestTransformCollide>();
        // Worked example: a 40 × 20 box centred at (100, 50) gives the logged rectangle (80.0,
        // 40.0, 40.0, 20.0), since x = 100 − 40/2 and y = 50 − 20/2.
        BoxCollider box = collide.srcTf.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(40, 20, 0);
        collide.srcTf.localPosition = new Vector3(100, 50, 0);
        collideGo.SetActive(true);

        TestParticle particle = Attach<TestParticle>("particle");
        // The gold effect prefab's star child.
        new GameObject("effect_star").AddComponent<ParticleSystem>().transform.SetParent(particle.transform, false);
        // TestParticle plays the effect 3 s after its Start.
        EngineLoop.Frames(35, 0.1f);
        Assert.Contains("Error: (80.0, 40.0, 40.0, 20.0)", Log);
        // The texture is moved to the source's position and takes the box's width of 40.
        Assert.Equal(new Vector3(100, 50, 0), collide.tex.transform.localPosition);
        Assert.Equal(40, collide.tex.width);
        Assert.True(particle.GetComponent<ParticleSystem>().isPlaying);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
