/*
 * Drives the whole game scene headlessly through its UI and frame loop and checks the outcomes.
 * Start resets the engine and points PlayerPrefs at a new temp file. It then builds the scene,
 * steps one frame and clicks one start button. Run steps frames at 1/30 s while steering a
 * simulated mouse. Every test calls Start before anything else. The tests share the model field
 * and static singletons such as GameManager and AppManager, so the assembly attribute turns off
 * parallel test runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Set by each Start call and read by every test; a new Start replaces it.
    /// </summary>
    GameModel model;

    /// <summary>
    /// Button 0 clicks SingleButton and 1 clicks EatChickenButton; any other value clicks
    /// TimeButton. Engine.Reset runs first so no objects or state carry over from an earlier test.
    /// GetTempFileName creates a new empty file, so Reload starts each test with no saved values.
    /// </summary>
    GameModel Start(int button)
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.Reload();
        Debug.quiet = true;
        model = Scene.Build(10);
        // Steps one frame of the freshly built scene before the start UI is read from
        // GameControl.Instance.
        Engine.Frame(1 / 30f);
        StartUI ui = GameControl.Instance.view.startUI;
        (button == 0 ? ui.SingleButton : button == 1 ? ui.EatChickenButton : ui.TimeButton).onClick.Invoke();
        return model;
    }

    /// <summary>
    /// The pointer stays at x 360, and y drops one pixel per frame (639, 638, …). After 200 frames
    /// it is at y 440. The each callback runs after every stepped frame.
    /// </summary>
    void Run(int frames, bool drag, System.Action each = null)
    {
        // Stops early once the state leaves Playing, so Run(400) may step fewer than 400 frames.
        for (int f = 1; f <= frames && AppManager.GameState == AppConst.GameState.Playing; f++)
        {
            Input.mouseHeld = drag;
            Input.mousePosition = new Vector3(360, 640 - f, 0);
            Engine.Frame(1 / 30f);
            each?.Invoke();
        }
        // Releases the mouse even after an early stop, so the next Run or click starts with the
        // button up.
        Input.mouseHeld = false;
    }

    /// <summary>
    /// Dragging for 200 frames must carry the player past x 10 and raise level and score. The saved
    /// highest score must equal the live score, and NPC[0] must end inactive.
    /// </summary>
    [Fact]
    public void SingleModeSwallowsSmallFoodAndLevelsUp()
    {
        Start(0);
        Run(200, true);
        Assert.True(model.Player.transform.position.x > 10);
        Assert.True(model.Player.CurLevel > 1);
        Assert.True(model.Player.Score > 0);
        Assert.Equal(model.Player.Score, GameManager.Instance.HighestScore);
        Assert.False(model.NPC[0].gameObject.activeSelf);
    }

    /// <summary>
    /// With no input for 60 frames, the Building18 instance stays in the hierarchy and its target
    /// stays null.
    /// </summary>
    [Fact]
    public void TooBigBuildingStays()
    {
        Start(0);
        Run(60, false);
        Building18 big = Object.FindObjectOfType<Building18>();
        Assert.True(big.gameObject.activeInHierarchy);
        Assert.Null(big.target);
    }

    /// <summary>
    /// At 1/30 s per frame, 400 frames cover about 13.3 s, and the loop stops once the countdown
    /// ends the game. The Back and Single clicks then check that play can restart without another
    /// Start call.
    /// </summary>
    [Fact]
    public void TimeModeEndsWhenTheCountdownDoes()
    {
        Start(2);
        Assert.True(GameControl.Instance.view.progressUI.countDown.gameObject.activeInHierarchy);
        Run(400, false);
        Assert.Equal(AppConst.GameState.GameOver, AppManager.GameState);
        Assert.Contains("积分", GameControl.Instance.view.gameEndUI.ResultText.text);
        GameControl.Instance.view.gameEndUI.BackButton.onClick.Invoke();
        Assert.True(GameControl.Instance.view.startUI.gameObject.activeSelf);
        Assert.False(GameControl.Instance.view.gameEndUI.gameObject.activeSelf);
        GameControl.Instance.view.startUI.SingleButton.onClick.Invoke();
        Assert.Equal(AppConst.GameState.Playing, AppManager.GameState);
    }

    /// <summary>
    /// Eat-chicken mode is expected to hold 19 NPCs, with the last one (index 18) active.
    /// </summary>
    [Fact]
    public void EatChickenModeAddsTheExtraNpcs()
    {
        Start(1);
        Assert.Equal(19, model.NPC.Count);
        Assert.True(model.NPC[18].gameObject.activeSelf);
    }

    /// <summary>
    /// The drag runs from x 600 to 400. CloseChooseColor must leave Flog at 0, while
    /// OpenChooseColor followed by ChoosePlayerColor must set it to 1 and hide the skin panel's
    /// parent.
    /// </summary>
    [Fact]
    public void SkinOkSavesTheFlagAndCancelDoesNot()
    {
        Start(0);
        SkinUI skin = GameControl.Instance.view.startUI.PlyerSkin;
        GameControl.Instance.view.startUI.SkinButton.onClick.Invoke();
        Engine.Frame(1 / 30f);
        skin.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(600, 0) });
        skin.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(400, 0) });
        skin.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(400, 0) });
        skin.CloseChooseColor();
        Assert.Equal(0, GameManager.Instance.Flog);
        skin.OpenChooseColor();
        skin.ChoosePlayerColor();
        Assert.Equal(1, GameManager.Instance.Flog);
        Assert.False(skin.transform.parent.gameObject.activeSelf);
    }

    /// <summary>
    /// The listener counts every NPCDeath event. The live-count text must be the literal prefix
    /// plus 19 minus that count; with 3 deaths it ends in 16.
    /// </summary>
    [Fact]
    public void EatChickenNpcDeathsLowerTheLiveCountAndRaiseKills()
    {
        Start(1);
        int deaths = 0;
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.NPCDeath, npc => deaths++);
        Run(300, false);
        Assert.True(deaths > 0);
        Assert.True(model.NPC.Sum(n => n.KillNumber) > 0);
        Assert.Contains(model.NPC, n => !n.gameObject.activeSelf);
        Assert.Equal("存活：" + (19 - deaths), GameControl.Instance.view.progressUI.liveNPCText.text);
        Assert.Contains(model.NPC[0].Name, GameControl.Instance.view.progressUI.rankingListUI.RankingText.text);
    }

    /// <summary>
    /// The ?? keeps only the first NPC that dies. Single-frame runs stop at that death or after 300
    /// frames. Then 110 frames (about 3.7 s) must still find it inactive, and 20 more (about 4.3 s
    /// in total) must find it active again, which brackets four seconds.
    /// </summary>
    [Fact]
    public void TimeModeNpcComesBackAfterFourSeconds()
    {
        Start(2);
        GamePlayerRole dead = null;
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.NPCDeath, npc => dead = dead ?? (GamePlayerRole)npc);
        for (int f = 0; f < 300 && dead == null; f++) Run(1, false);
        Assert.False(dead.gameObject.activeSelf);
        Run(110, false);
        Assert.False(dead.gameObject.activeSelf);
        Run(20, false);
        Assert.True(dead.gameObject.activeSelf);
    }

    /// <summary>
    /// NPCs are split by whether they carry an AI component; the one without it is read through
    /// NPCFSM instead.
    /// </summary>
    [Fact]
    public void NpcsOfBothAiSystemsChangeStateAndGrow()
    {
        Start(1);
        var old = model.NPC.Where(n => n.GetComponent<AI>() != null).ToList();
        GamePlayerRole fresh = model.NPC.First(n => n.GetComponent<AI>() == null);
        var oldStates = new HashSet<object>();
        var newStates = new HashSet<object>();
        Vector3 start = fresh.transform.position;
        // Records the state type of each NPC every frame. A null state yields a null entry, which
        // is removed before counting.
        Run(300, false, () => { old.ForEach(n => oldStates.Add(n.GetComponent<AI>().fSM?.CurState?.GetType())); newStates.Add(fresh.GetComponent<NPCFSM>().currentState?.GetType()); });
        oldStates.Remove(null);
        newStates.Remove(null);
        // More than one distinct state type means at least one state change happened in each
        // system.
        Assert.True(oldStates.Count > 1);
        Assert.True(newStates.Count > 1);
        Assert.NotEqual(start, fresh.transform.position);
        Assert.Contains(model.NPC, n => n.CurLevel > 1);
    }

    /// <summary>
    /// A car at x 9999 or beyond counts as recycled. Any car seen below that after a recycle counts
    /// as respawned, even if it is a different car.
    /// </summary>
    [Fact]
    public void CityCarsRecycleAndStopAndBuildingsTurnSeeThrough()
    {
        Start(0);
        var cars = Object.FindObjectsOfType<BaseDrivingCar>();
        var buildings = Object.FindObjectsOfType<BaseBuilding>();
        bool recycled = false, respawned = false, seeThrough = false;
        Run(360, true, () =>
        {
            foreach (BaseDrivingCar car in cars)
                if (car.transform.position.x >= 9999) recycled = true;
                else if (recycled) respawned = true;
            seeThrough |= buildings.Any(b => b.IsTranparent);
        });
        Assert.True(recycled && respawned);
        Car pooled = Object.FindObjectOfType<Car>();
        // Placing the player on a pooled Car must leave it with IsMove false after 5 frames.
        model.Player.transform.position = pooled.transform.position;
        Run(5, false);
        Assert.False(pooled.IsMove);
        Assert.True(seeThrough);
        // Every building flagged IsTranparent must use a shared material whose name contains
        // "Tranparent".
        Assert.DoesNotContain(Object.FindObjectsOfType<BaseBuilding>(), b => b.IsTranparent && b.GetComponent<Renderer>().sharedMaterial.name.Contains("Tranparent") == false);
    }

    /// <summary>
    /// Reload reads back the same temp file Start created, so the highest score and PlayerMaxScore
    /// must survive it unchanged.
    /// </summary>
    [Fact]
    public void SavedValuesAndSmallScriptsSurviveARestart()
    {
        Start(0);
        Assert.Contains(Debug.logs, l => l.Contains("前4项的和为：7"));
        Assert.Equal(60, Camera.main.fieldOfView);
        Vector3 crown = Object.FindObjectOfType<Crown>().transform.position;
        Run(200, true);
        Assert.NotEqual(crown, Object.FindObjectOfType<Crown>().transform.position);
        int best = GameManager.Instance.HighestScore;
        float percent = PlayerPrefs.GetFloat("PlayerMaxScore");
        PlayerPrefs.Reload();
        Assert.True(best > 0 && percent > 0);
        Assert.Equal(best, GameManager.Instance.HighestScore);
        Assert.Equal(percent, PlayerPrefs.GetFloat("PlayerMaxScore"));
        NPCInfo info = new GameObject("Info").AddComponent<NPCInfo>();
        // Adding 8 and then 3 experience to a new NPCInfo must leave it at level 2.
        info.AddExp(8);
        info.AddExp(3);
        Assert.Equal(2, info.Level);
    }

    [Fact]
    public void TreeSearchesPickTheNearestAndShareIt()
    {
        Start(1);
        Run(1, false);
        // The NPCs are placed near (300,0,300) with offsets of 3 and 6 units along x, so the
        // nearer one is known in advance.
        GamePlayerRole a = model.NPC.First(n => n.GetComponent<AI>() != null), near = model.NPC[2], far = model.NPC[3];
        Vector3 p = new Vector3(300, 0, 300);
        a.transform.position = p;
        near.transform.position = p + new Vector3(3, 0, 0);
        far.transform.position = p + new Vector3(6, 0, 0);
        SharedTransform seen = new SharedTransform();
        // The mask is one bit at the layer's index. The expected result is near's FBX child named
        // EnterTrigger, not near's own transform.
        new CanSeeNPC { gameObject = a.gameObject, transform = a.transform, viewDistance = 15, objectLayerMask = 1 << LayerMask.NameToLayer("Ignore Raycast"), TagertNPC = seen }.OnUpdate();
        Assert.Same(near.FBX.Find("EnterTrigger"), seen.Value);

        // Only props without a LockTarget are used. The first prop sits 3 units away; it is then
        // moved to -p and the second placed 8 units away. Each search must pick the prop that is
        // in range.
        Prop1[] props = Object.FindObjectsOfType<Prop1>().Where(x => x.GetComponent<LockTarget>() == null).ToArray();
        MyCanSeeGameObject food = new MyCanSeeGameObject { gameObject = a.gameObject, transform = a.transform, objectLayerMask = 1 << AppConst.Layer.PanleLayer, TargetString = "Water", nearestTransform = seen };
        props[0].transform.position = p + new Vector3(0, 0, 3);
        food.OnUpdate();
        Assert.Same(props[0].transform, seen.Value);
        props[0].transform.position = -p;
        props[1].transform.position = p + new Vector3(0, 0, 8);
        food.OnUpdate();
        Assert.Same(props[1].transform, seen.Value);

        SharedTransform shared = new SharedTransform();
        CanSeeObject canSee = new CanSeeObject { objectInSight = new SharedTransform { Value = near.transform }, offset = new SharedVector3() };
        // SetSeeGameObject must copy the canSee object's objectInSight transform into
        // g_GameObject.
        new SetSeeGameObject { canSee = canSee, g_GameObject = shared, G_vector3 = new SharedVector3() }.OnUpdate();
        Assert.Same(near.transform, shared.Value);

        // The result of this call is discarded. The next two calls check a one-item list and an
        // empty list, which must return null.
        Calculation.GetMinDistanceObject(new List<GameObject> { near.gameObject }, p);
        Assert.Same(far.gameObject, Calculation.GetMinDistanceObject(new List<GameObject> { far.gameObject }, p));
        Assert.Null(Calculation.GetMinDistanceObject(new List<GameObject>(), p));
    }

    [Fact]
    public void NpcsRetargetWhenTheNearestDiesAndStatesStartAfresh()
    {
        Start(1);
        GamePlayerRole a = model.NPC.First(n => n.GetComponent<AI>() != null), r1 = model.NPC[2], r2 = model.NPC[3];
        Vector3 p = new Vector3(300, 0, 300);
        a.transform.position = p;
        r1.transform.position = p + new Vector3(2, 0, 0);
        r2.transform.position = p + new Vector3(30, 0, 0);
        // Steps single frames, up to 60, until r1 (2 units away) becomes the nearest; r2 is 30
        // units away.
        for (int f = 0; f < 60 && a.GetComponent<AI>().MinDistanceTransform != r1.transform; f++) Run(1, false);
        // Both the death flag and deactivation are set. The 31 frames that follow must switch the
        // nearest to r2.
        r1.IsDeath = true;
        r1.gameObject.SetActive(false);
        Run(31, false);
        Assert.Same(r2.transform, a.GetComponent<AI>().MinDistanceTransform);

        GamePlayerRole fresh = model.NPC.First(n => n.GetComponent<AIController>() != null);
        AIController ac = fresh.GetComponent<AIController>();
        p = new Vector3(-300, 0, 300);
        fresh.transform.position = p;
        fresh.CurLevel = 2;
        Run(1, false);
        // The other player next to the NPC is deactivated and the player sits 5 units away. After
        // one frame catchUp must still be the current state.
        ac.OtherPlayer[0].transform.position = p + new Vector3(1, 0, 0);
        ac.OtherPlayer[0].gameObject.SetActive(false);
        model.Player.transform.position = p + new Vector3(5, 0, 0);
        ac.fsm.ChangeState(ac.catchUp);
        Run(1, false);
        Assert.Same(ac.catchUp, ac.fsm.currentState);

        model.Player.transform.position = -p;
        ac.TargetPosition = p + new Vector3(500, 0, 0);
        // With a target 500 units away, eat must still hold after 60 frames. Switching through
        // patrol and back to eat with a new target must hold it for another 75 frames.
        ac.fsm.ChangeState(ac.eat);
        Run(60, false);
        Assert.Same(ac.eat, ac.fsm.currentState);
        ac.fsm.ChangeState(ac.patrol);
        ac.TargetPosition = p - new Vector3(500, 0, 0);
        ac.fsm.ChangeState(ac.eat);
        Run(75, false);
        Assert.Same(ac.eat, ac.fsm.currentState);
    }

    [Fact]
    public void PlayerSwallowedByABiggerNpcLosesEatChickenAndRevivesInTimeMode()
    {
        // Each pass calls Start again, so mode 1 (eat chicken) and mode 2 (time) each begin from a
        // reset engine.
        foreach (int button in new[] { 1, 2 })
        {
            Start(button);
            Run(1, false);
            GamePlayerRole killer = model.NPC[1];
            // A level-5 NPC placed on the player swallows it within 3 frames, and its name is
            // stored as the killer.
            killer.CurLevel = 5;
            killer.transform.position = model.Player.transform.position;
            Run(3, false);
            Assert.True(model.Player.IsDeath);
            Assert.Equal(killer.Name, StaticManager.NameOfKillPlayer);
            if (button == 1)
            {
                Assert.Equal(AppConst.GameState.GameOver, AppManager.GameState);
                Assert.Contains(killer.Name, GameControl.Instance.view.gameEndUI.ResultText.text);
                // In eat-chicken mode a death ends the game, so the revival checks are skipped.
                continue;
            }
            Assert.False(model.Player.gameObject.activeSelf);
            Assert.True(GameControl.Instance.view.progressUI.deathCountDownUI.gameObject.activeSelf);
            // Moves the killer away from the death spot before the 100-frame (about 3.3 s) wait,
            // after which the player must be alive and active.
            killer.transform.position = new Vector3(-90, 0, -90);
            Run(100, false);
            Assert.False(model.Player.IsDeath);
            Assert.True(model.Player.gameObject.activeSelf);
        }
    }
}
