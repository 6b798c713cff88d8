/*
 * Builds the game world in code and returns its GameModel: holes for the player and 19 NPCs, the
 * input and camera rigs, the canvas with start, progress and end screens, two car roads and
 * scattered food. Everything except the food root goes under a "Scene" object that stays inactive
 * until every cross-reference is assigned. This way, components that read their fields when they
 * activate find them already set, such as GameEndUI hooking BackButton in Awake and CountDownUI
 * copying MatchTime in OnEnable. Make, UI and Box are small helpers that create named children,
 * rect-based UI parts and box colliders.
 */
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Builds in code the objects the game's scene holds.</summary>
public static class Scene
{
    /// <summary>
    /// The position is local to the parent, or a world position when parent is null.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 position)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = position;
        return g;
    }
    /// <summary>
    /// Adds the RectTransform before T so the UI component sits on a rect-based object.
    /// </summary>
    static T UI<T>(string name, Transform parent) where T : Component
    {
        GameObject g = Make(name, parent, Vector3.zero);
        g.AddComponent<RectTransform>();
        return g.AddComponent<T>();
    }
    static BoxCollider Box(GameObject g, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider b = g.AddComponent<BoxCollider>();
        b.center = center; b.size = size; b.isTrigger = trigger;
        return b;
    }

    /// <summary>A hole: root role, FBX with enter, hole-collider, exit and fall triggers.</summary>
    static GamePlayerRole Hole(string name, Transform parent, Vector3 position, int index, bool player)
    {
        GameObject root = Make(name, parent, position);
        Transform body = root.transform;
        // A player's parts hang directly from the root; an NPC gets a NavMeshAgent on the root and
        // an extra "NPC" child that holds the FBX, so an NPC's FBX sits one level deeper.
        if (!player)
        {
            root.AddComponent<UnityEngine.AI.NavMeshAgent>();
            body = Make("NPC", root.transform, Vector3.zero).transform;
        }
        GamePlayerRole role = root.AddComponent<GamePlayerRole>();
        // Each hole gets its own layer named "Player" plus its index, 0 for the player and 1 to 19
        // for the NPCs; the HoleCollider child is put on that layer.
        role.HoleColliderLayer = LayerMask.NameToLayer("Player" + index);
        role.FBX = Make("FBX", body, Vector3.zero).transform;
        role.PlayerSkin = role.FBX.gameObject.AddComponent<MeshRenderer>();
        role.PlayerSkin.sharedMaterial = new Material("Hole");
        GameObject ring = Make("Cricular", role.FBX, Vector3.zero);
        ring.AddComponent<MeshRenderer>().sharedMaterial = new Material("Cricular");
        role.cricular = ring.AddComponent<Effect_Cricular>();
        GameObject enter = Make("EnterTrigger", role.FBX, Vector3.zero);
        // The enter trigger uses the "Ignore Raycast" layer, which OldAI's CanSeeNPC masks on to
        // find holes.
        enter.layer = LayerMask.NameToLayer("Ignore Raycast");
        Box(enter, Vector3.zero, new Vector3(1, 0.5f, 1), true);
        // Unity reports trigger contacts only when one side has a Rigidbody; a kinematic,
        // gravity-free one gives that without physics moving the hole.
        Rigidbody kinematic = enter.AddComponent<Rigidbody>();
        kinematic.useGravity = false;
        kinematic.isKinematic = true;
        enter.AddComponent<HoleEnterTrigger>().playerRole = role;
        Make("HoleCollider", role.FBX, Vector3.zero).layer = role.HoleColliderLayer;
        GameObject exit = Make("ExitTrigger", role.FBX, Vector3.zero);
        // In FBX-local units, so it scales with level, the exit box spans y from -3.5 to 0.5 and
        // is 2.4 wide, wider than the 1-wide enter box.
        Box(exit, new Vector3(0, -1.5f, 0), new Vector3(2.4f, 4, 2.4f), true);
        exit.AddComponent<HoleExitTrigger>().playerRole = role;
        GameObject fall = Make("FallTrigger", role.FBX, Vector3.zero);
        // The fall box lies below the surface, spanning y from -1 to -0.5, and is 2 wide.
        Box(fall, new Vector3(0, -0.75f, 0), new Vector3(2, 0.5f, 2), true);
        fall.AddComponent<FallTrigger>().playerRole = role;
        return role;
    }

    /// <summary>
    /// Parent of all food; Build creates it first, active, outside the inactive scene root.
    /// </summary>
    static Transform foods;
    static void Food<T>(Vector3 position, float size, string tag = "Untagged") where T : Phagocytic
    {
        GameObject g = Make(typeof(T).Name, foods, position);
        g.tag = tag;
        g.AddComponent<Rigidbody>();
        // The collider is a cube of the given size whose centre is 0.5 above the object's origin.
        Box(g, new Vector3(0, 0.5f, 0), Vector3.one * size, false);
        g.AddComponent<MeshRenderer>().sharedMaterial = new Material("City");
        if (tag == "People") g.AddComponent<Animator>();
        // T is added last so that the rigidbody, collider, renderer and any Animator already exist
        // when it starts.
        g.AddComponent<T>();
    }

    public static GameModel Build(int matchTime)
    {
        foods = Make("Foods", null, Vector3.zero).transform;
        GameObject scene = Make("Scene", null, Vector3.zero);
        // Stays inactive until the last step of Build.
        scene.SetActive(false);
        Transform s = scene.transform;
        Make("MaterialManager", s, Vector3.zero).AddComponent<MaterialManager>();
        GameObject walls = Make("LimtWall", s, Vector3.zero);
        // Four strips 10 wide at x -110..-100, x 100..110, z -110..-100 and z 100..110 fence the
        // square from -100 to 100.
        walls.AddComponent<LimtWall>().rects = new[] { new Rect(-110, -110, 10, 220), new Rect(100, -110, 10, 220), new Rect(-110, -110, 220, 10), new Rect(-110, 100, 220, 10) };

        GameModel model = Make("GameModel", s, Vector3.zero).AddComponent<GameModel>();
        model.Player = Hole("Player", s, Vector3.zero, 0, true);
        // NPC1 to NPC19 stand on a circle of radius 40 at angle i radians, so i=1 is near (21.6,
        // 0, 33.7); NPC1 to NPC16 join model.NPC and NPC17 to NPC19 go to EKModelAddNPC.
        for (int i = 1; i < 20; i++)
        {
            GamePlayerRole npc = Hole("NPC" + i, s, new Vector3(Mathf.Cos(i) * 40, 0, Mathf.Sin(i) * 40), i, false);
            // Odd-numbered NPCs get six Prop1 foods in a row, 1.5 apart, starting 1.5 along x and
            // 1 along z from the NPC.
            for (int k = 1; k <= 6 && i % 2 == 1; k++) Food<Prop1>(npc.transform.position + new Vector3(k * 1.5f, 0, 1), 0.5f);
            // Even-numbered NPCs get NPCFSM and AIController, odd ones the behaviour tree from
            // OldAI; Program.State relies on each NPC having exactly one of AI or NPCFSM.
            if (i % 2 == 0) npc.gameObject.AddComponent<NPCFSM>();
            if (i % 2 == 0) npc.gameObject.AddComponent<AIController>();
            else OldAI(npc.gameObject);
            (i < 17 ? model.NPC : model.EKModelAddNPC).Add(npc);
        }
        GameObject input = Make("InputEvent", s, Vector3.zero);
        input.AddComponent<InputEvent>().player = model.Player.gameObject;

        Camera cam = Make("Main Camera", s, new Vector3(10, 10, 10)).AddComponent<Camera>();
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<CameraScale>();
        // The camera carries a trigger box 4 by 8 by 4, offset by (-5,-5,-5), and a gravity-free
        // rigidbody so that it receives trigger contacts.
        Box(cam.gameObject, new Vector3(-5, -5, -5), new Vector3(4, 8, 4), true);
        cam.gameObject.AddComponent<Rigidbody>().useGravity = false;
        CameraRayCast ray = cam.gameObject.AddComponent<CameraRayCast>();
        ray.playerFBX = model.Player.FBX;
        ray.RTCamera = Make("RTCamera", cam.transform, Vector3.zero).AddComponent<Camera>();
        CameraFollowing follow = cam.gameObject.AddComponent<CameraFollowing>();
        follow.game = model.Player.FBX.gameObject;
        follow.Player = model.Player.gameObject;

        GameObject canvas = Make("Canvas", s, Vector3.zero);
        GameView view = canvas.AddComponent<GameView>();
        GameObject hud = Make("HUD", canvas.transform, Vector3.zero);
        FlyTo fly = hud.AddComponent<FlyTo>();
        // The HUD pool and FlyTo share the HUD transform as their text parent; this FlyTo becomes
        // the player's flyTo, which AddScore uses for score pop-ups.
        fly.pool = hud.AddComponent<HUDObjectPool>();
        fly.pool.wordParent = fly.textParent = hud.transform;
        model.Player.flyTo = fly;
        LevelUp levelUp = Make("LevelUp", canvas.transform, Vector3.zero).AddComponent<LevelUp>();
        // imageLevelUp is non-public, so reflection stores the ImageLevelUp image in it; Program
        // later finds that child by name.
        typeof(LevelUp).GetField("imageLevelUp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(levelUp, UI<Image>("ImageLevelUp", levelUp.transform));

        view.startUI = UI<StartUI>("StartUI", canvas.transform);
        view.startUI.SingleButton = UI<Button>("SingleButton", view.startUI.transform);
        view.startUI.EatChickenButton = UI<Button>("EatChickenButton", view.startUI.transform);
        view.startUI.TimeButton = UI<Button>("TimeButton", view.startUI.transform);
        view.startUI.SkinButton = UI<Button>("SkinButton", view.startUI.transform);
        GameObject skinPanel = Make("SkinPanel", canvas.transform, Vector3.zero);
        SkinUI skin = view.startUI.PlyerSkin = UI<SkinUI>("SkinUI", skinPanel.transform);
        // Seven skin images are placed 323 units apart along x and added to Skin_List in order.
        for (int i = 0; i < 7; i++)
        {
            Image item = UI<Image>("Skin" + i, skin.transform);
            item.transform.localPosition = new Vector3(i * 323, 0, 0);
            skin.Skin_List.Add(item.gameObject);
        }
        skin.Select = Make("Select", skin.transform, Vector3.zero);
        skin.Player = model.Player.FBX.gameObject;
        // The skin panel starts hidden.
        skinPanel.SetActive(false);

        ProgressUI progress = view.progressUI = UI<ProgressUI>("ProgressUI", canvas.transform);
        progress.countDown = UI<CountDownUI>("CountDown", progress.transform);
        // CountDownUI copies this value into TimeLeft when it is enabled, which happens when the
        // scene root is activated.
        progress.countDown.MatchTime = matchTime;
        progress.countDown.TimeText = UI<Text>("TimeText", progress.countDown.transform);
        progress.deathCountDownUI = UI<BaseUI>("DeathCountDown", progress.transform);
        Animator death = progress.deathCountDownUI.gameObject.AddComponent<Animator>();
        // The death countdown's Animator has a state length of 3 and carries an OverDeath
        // behaviour.
        death.stateLength = 3;
        death.behaviours.Add(new OverDeath());
        progress.rankingListUI = UI<RankingListUI>("Ranking", progress.transform);
        progress.rankingListUI.RankingText = UI<Text>("RankingText", progress.rankingListUI.transform);
        progress.killNumber = UI<KillNumberUI>("Kill", progress.transform);
        progress.killNumber.KillText = UI<Text>("KillText", progress.killNumber.transform);
        progress.aINameUI = UI<AINameUI>("AIName", progress.transform);
        progress.aINameUI.NameText = UI<Text>("NameText", progress.aINameUI.transform);
        progress.singleScoreUI = UI<SingleScoreUI>("SingleScore", progress.transform);
        progress.singleScoreUI.Score = UI<Text>("Score", progress.singleScoreUI.transform);
        progress.singleScoreUI.MaxScoreText = UI<Text>("MaxScore", progress.singleScoreUI.transform);
        progress.singleScoreUI.ScoreSlider = UI<Slider>("ScoreSlider", progress.singleScoreUI.transform);
        progress.liveNPCText = UI<Text>("LiveNPC", progress.transform);
        view.gameEndUI = UI<GameEndUI>("GameEndUI", canvas.transform);
        view.gameEndUI.ResultText = UI<Text>("ResultText", view.gameEndUI.transform);
        view.gameEndUI.BackButton = UI<Button>("BackButton", view.gameEndUI.transform);

        City(s);
        // The crown is a child of the player root, 3 units up, so it moves with the player.
        GameObject crown = Make("Crown", model.Player.transform, new Vector3(0, 3, 0));
        crown.AddComponent<Crown>();
        Make("TEST", s, Vector3.zero).AddComponent<TEST>();
        // Placed at (5,0,5), the same point as the Building18 food from City.
        Make("OverlapSphere", s, new Vector3(5, 0, 5)).AddComponent<OverlapSphere>();
        Make("GameManager", s, Vector3.zero).AddComponent<GameManager>();
        // Activating the root last lets every component start with its references already in
        // place.
        scene.SetActive(true);
        return model;
    }

    static void City(Transform s)
    {
        GameObject spawn = Make("SpawnManager", s, Vector3.zero);
        // Two roads, r=1 at x=-60 and r=2 at x=60, each running from a Born point at z -30 through
        // Point at z 0 to End at z 30.
        for (int r = 1; r <= 2; r++)
        {
            GameObject create = Make("CreateCar " + r, spawn.transform, new Vector3(r == 1 ? -60 : 60, 0, -30));
            create.AddComponent<CreateCar>();
            create.transform.forward = Vector3.forward;
            CarMap born = Make("Born", create.transform, Vector3.zero).AddComponent<CarMap>();
            CarMap mid = Make("Point", s, new Vector3(r == 1 ? -60 : 60, 0, 0)).AddComponent<CarMap>();
            CarMap end = Make("End", s, new Vector3(r == 1 ? -60 : 60, 0, 30)).AddComponent<CarMap>();
            end.gameObject.AddComponent<DestroyCar>();
            // The waypoints are linked Born to Point to End, with only the End point carrying
            // DestroyCar.
            born.NextPoints = new[] { mid };
            mid.NextPoints = new[] { end };
            // One driving car per road starts at the road's start and heads for the middle point:
            // "DrivingCar2" with a DrivingCar2 on x=-60 and "DrivingCar3" with a DrivingCar3 on
            // x=60.
            GameObject car = Make("DrivingCar" + (r + 1), s, create.transform.position);
            car.AddComponent<Rigidbody>();
            Box(car, new Vector3(0, 0.5f, 0), Vector3.one, false);
            car.AddComponent<MeshRenderer>().sharedMaterial = new Material("City");
            BaseDrivingCar driving = r == 1 ? (BaseDrivingCar)car.AddComponent<DrivingCar2>() : car.AddComponent<DrivingCar3>();
            driving.Target = mid;
        }
        // SpawnManager is added only after both CreateCar objects exist under it.
        spawn.AddComponent<SpawnManager>();
        // Twelve Prop1 foods run in a line from x 2 to 18.5 at z 0, followed by one of each other
        // food type with growing size, up to House4 at x 30 with size 1.5 and Building18 at
        // (5,0,5) with size 3.
        for (int i = 0; i < 12; i++) Food<Prop1>(new Vector3(2 + i * 1.5f, 0, 0), 0.5f);
        Food<People1>(new Vector3(6, 0, 1), 0.4f, "People");
        Food<Tree1>(new Vector3(8, 0, -1), 0.5f);
        Food<Flower1>(new Vector3(10, 0, 1), 0.3f);
        Food<Fence1>(new Vector3(12, 0, -1), 0.5f);
        Food<Prop2>(new Vector3(21, 0, 0), 0.6f);
        Food<Fence2>(new Vector3(23, 0, 0), 0.6f);
        Food<ParkingCar2>(new Vector3(26, 0, 0), 0.8f);
        Food<House4>(new Vector3(30, 0, 0), 1.5f);
        Food<Building18>(new Vector3(5, 0, 5), 3f);
        // Thirty Prop1 foods lie on a spiral with angle 0.7·i radians and radius 20+i; i=0 is at
        // (20,0,0).
        for (int i = 0; i < 30; i++) Food<Prop1>(new Vector3(Mathf.Cos(i * 0.7f) * (20 + i), 0, Mathf.Sin(i * 0.7f) * (20 + i)), 0.5f);
    }

    static void OldAI(GameObject npc)
    {
        AI ai = npc.AddComponent<AI>();
        ai.ViewDistance = 15; ai.FellDistance = 10; ai.SeekDistance = 10; ai.DeathDistance = 1;
        ai.behaviorTree = npc.AddComponent<BehaviorTree>();
        // rival and food are shared variables: a seeing task writes the transform and the later
        // tasks in the same sequence read it.
        SharedTransform rival = new SharedTransform(), food = new SharedTransform();
        LayerMask holes = 1 << LayerMask.NameToLayer("Ignore Raycast"); // the holes' enter triggers
        // Food is searched for on the "Water" layer, AppConst.Layer.PanleLayer.
        LayerMask panel = 1 << AppConst.Layer.PanleLayer;
        // Kept in a variable because SetSeeGameObject is handed this same task instance.
        CanSeeObject canSee = new CanSeeObject { objectLayerMask = panel, viewDistance = 15 };
        // The Selector runs its four sequences in order and stops at the first that succeeds, and
        // each sequence stops at its first failing task. The NPC therefore flees a seen rival that
        // passes the Fell check, otherwise seeks one that passes the Seek check, otherwise chases
        // visible food, and otherwise falls back to SetSeeGameObject.
        ai.behaviorTree.rootTask = new Selector(
            new Sequence(new CanSeeNPC { viewDistance = 15, objectLayerMask = holes, TagertNPC = rival },
                new HigherThanLevel { NPC = rival, stateType = AIStateType.Fell }, new MyFlee { speed = 6, angularSpeed = 120, targetTransform = rival }),
            new Sequence(new CanSeeNPC { viewDistance = 15, objectLayerMask = holes, TagertNPC = rival },
                new HigherThanLevel { NPC = rival, stateType = AIStateType.Seek }, new MySeek { speed = 6, angularSpeed = 120, targetTransform = rival }),
            new Sequence(new MyCanSeeGameObject { objectLayerMask = panel, TargetString = "Water", nearestTransform = food },
                new HigherThanTarget { Target = food }, new IsHaveTargert { sharedTransform = food }, new MySeek { speed = 6, angularSpeed = 120, targetTransform = food }),
            new Sequence(canSee, new SetSeeGameObject { canSee = canSee, g_GameObject = food }));
    }
}
